using UnityEngine;

/// <summary>
/// HideMessReward.cs
/// Masque le message de récompense lors d'un clic sur l'écran
/// </summary>
public class HideMessReward : MonoBehaviour {

	public GUITexture messToHide;

	/// <summary>
	/// Hides the message only; nothing here shows it again after a click.
	/// </summary>
	void OnMouseDown(){
		messToHide.enabled = false;
	}
}
