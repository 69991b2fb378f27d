/*
 * Sets this material's tint to MatColor[0] at start. When the saved PassiveSkill is 1, it also
 * sets texture Map[0] and takes the tint from MatColor at the saved Skill04 index.
 */
using UnityEngine;

public class MapAndColorSwitch : MonoBehaviour
{
	
	public Texture2D[] Map;
	
	public Color32[] MatColor;
	
	private int Skill04;
	
	private int PassiveSkill;

	public virtual void  Start (){
		PassiveSkill= PlayerPrefs.GetInt("PassiveSkill");
		Skill04= PlayerPrefs.GetInt("Skill04");
		gameObject.renderer.material.color = MatColor[0];
		if (PassiveSkill == 1) {
			gameObject.renderer.material.mainTexture = this.Map[0];
			// Skill04 indexes MatColor directly, so a saved level of 2 needs at least three
			// colours.
			gameObject.renderer.material.color = this.MatColor[this.Skill04];
		}
	}
}
