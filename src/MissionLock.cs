using UnityEngine;

/// <summary>
/// MissionLock.cs
/// Vérrouille l'accès aux missions = NavButton.cs
/// </summary>
public class MissionLock : MonoBehaviour {
	
	private NavButton loading;
	private Color32 ColorActive = new Color(0.5f,0.5f,0.5f,1);
	private Color32 ColorInactive = new Color(0.25f,0.25f,0.25f,1);
	public string LevelToLoad;
	public string MissionRequired; // Level correspondant à la mission précedente
	private bool MissionAvailable;

	void Start () {
		/**
		 * Récupère le script NavButton.cs
		 */
		loading = (NavButton)gameObject.GetComponent(typeof(NavButton));
		/**
		 * Vérifie si la mission précédente est réussie par récupération des PlayerPrefs.
		 * Si la précédante mission est réussi, alors cette mission est disponible.
		 */		
		int MissionState = PlayerPrefs.GetInt(MissionRequired);
		// GetInt returns 0 for a missing key, so the mission stays locked until its required key
		// is saved as nonzero.
		if (MissionState != 0) MissionAvailable = true;
		
		/**
		 * Change la couleur du bouton selon la disponibilité de la mission
		 */
		gameObject.guiTexture.color = ColorInactive;
		if (MissionAvailable) gameObject.guiTexture.color = ColorActive;
		
		// The free version removes NavButton, which leaves only this click handler, and it refuses
		// to load.
		if (HighScoreManager.FreeVersion == true)
		{
			Debug.Log("Lock");
			Destroy(loading);
		}
	}
	
	
	void OnMouseUp()
	{
		if (MissionAvailable == true && HighScoreManager.FreeVersion == false)
		{
			// timeScale carries across scene loads, so it is reset here in case the menu was
			// reached while paused.
			Time.timeScale = 1;
			GameObject.Find("_SoundManager").SendMessage("ButtonSound");
			Application.LoadLevel(LevelToLoad);
		}
	}
}
