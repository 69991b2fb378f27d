/*
 * Each frame, reads the level saved under PrefName and sets the level image and buy-button
 * texture. The checks cascade, so the highest level reached wins.
 */
using UnityEngine;

[System.Serializable]
public class GetUprage : MonoBehaviour {


	public GUITexture ShowLVL;
	public Texture2D [] Image;

	public GUITexture Buy;
	public Texture2D [] button;


	int LVL;

	public string PrefName = "TurboLevel";

	public float LVL1Cost = 2000;
	public int LVL1Tag = 1;

	public float LVL2Cost = 6000;
	public int LVL2Tag = 2;

	public float LVL3Cost = 12000;

	public int EndTag = 3;

	// Update is called once per frame
	
	public virtual void Update () {

		int LVL = PlayerPrefs.GetInt(PrefName);
		

		
		// Example: level 2 shows Image[1] and button[LVL2Tag]. A level of 0 or below leaves both
		// textures unchanged.
		if(LVL >= 1){
			ShowLVL.guiTexture.texture = Image[0];
			Buy.guiTexture.texture = button[LVL1Tag];
		}
		
		if(LVL >= 2){
			ShowLVL.guiTexture.texture = Image[1];
			Buy.guiTexture.texture = button[LVL2Tag];
		}
		
		
		if(LVL >= 3){
			ShowLVL.guiTexture.texture = Image[2];
			Buy.guiTexture.texture = button[EndTag];
		}
		
	}
}
