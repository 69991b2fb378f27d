/*
 * Each frame picks texture index round(ShipController.MaxHealth / 25); for example, 100 gives 4
 * and 60 gives 2.
 */
using UnityEngine;

[System.Serializable]
public class ShieldIndicator : MonoBehaviour {

	public Texture2D [] ShieldLevel;

	public GUITexture dl;

	public float level;

	
	public virtual void Update () {

	level = ShipController.MaxHealth;

		int LevelIndex = (int)Mathf.Round(level / 25);


		dl.texture = ShieldLevel[LevelIndex];


	}
}
