/*
 * Radio-style selector over four Item buttons. Start highlights the entry whose index is stored
 * under PrefName. A click, allowed only once the SkillName pref is nonzero, clears every entry,
 * highlights this one and saves ItemValue.
 */
using UnityEngine;

[System.Serializable]
public class SkillActivation : MonoBehaviour {
	
	private int ItemNumber;
	private int LoadValue;
	private int SkillLVL;
	public Texture2D[] ButtonState;
	public GUITexture[] Item;
	public int ItemValue;
	public string SkillName;
	public string PrefName;
	

	public SkillActivation() {
		ItemNumber = 4;
	}
	
	public virtual void Start() {
		for(int i = 0; i < ItemNumber; i++){
		    Item[i].guiTexture.texture = ButtonState[0];
		}
		// An unset pref reads as 0, so the first item is highlighted by default.
		LoadValue = PlayerPrefs.GetInt(PrefName);
		Item[LoadValue].texture = ButtonState[1];
	}
	
	public virtual void OnMouseDown() {
		GameObject.Find("_SoundManager").SendMessage("ButtonSound");
		SkillLVL = PlayerPrefs.GetInt(SkillName);
		if(SkillLVL != 0) {
			for(int i = 0; i < ItemNumber; i++){
			    Item[i].guiTexture.texture = ButtonState[0];
			}
		this.guiTexture.texture = ButtonState[1];
		PlayerPrefs.SetInt(PrefName, ItemValue);
		}
	}
}
