/*
 * Buys the next of three levels for one upgrade, paying from the Cash pref and saving the new
 * level under PrefName and the Skill value under SkillName. It then grants the one-time awards
 * S09, S10 and S11 by setting their flags and playing the celebration animation.
 */
using UnityEngine;

[System.Serializable]
public class Upgrade : MonoBehaviour {
	public GUITexture ShowLVL;
	public Texture2D[] Image;
	public GUITexture Buy;
	public Texture2D[] button;
	private int LVL;
	public int Skill;
	public string SkillName;
	public string PrefName = "TurboLevel";
	public float LVL1Cost = 2000;
	public int LVL1Tag = 1;
	public float LVL2Cost = 6000;
	public int LVL2Tag = 2;
	public float LVL3Cost = 12000;
	public int EndTag = 3;

	public virtual void OnMouseDown() {
		// Whichever purchase runs clears check, so one click buys at most one level even when cash
		// covers the next.
		var check= true;
		var Cash = PlayerPrefs.GetInt("Cash");
		LVL = PlayerPrefs.GetInt(@PrefName);
		GameObject.Find("_SoundManager").SendMessage("ButtonSound");

		// Example: with LVL 0 and Cash 7000, this buys level 1 for 2000, leaving 5000. LVL becomes
		// 1, but the level 2 block is skipped because check is false.
		if(LVL < 1 && !(Cash < LVL1Cost)) {
		   if(check) {
				LVL++;
				ShowLVL.guiTexture.texture = Image[0];
				PlayerPrefs.SetInt(@PrefName, 1);
				Buy.guiTexture.texture = button[LVL1Tag];
				// The costs are floats, so the subtraction is done in float and cast back to int.
				Cash = (int)(Cash - LVL1Cost);
				PlayerPrefs.SetInt("Cash", Cash);
				PlayerPrefs.Save();
				check = false;
				PlayerPrefs.SetInt(@SkillName, @Skill);
				PlayerPrefs.Save();
			}
		}
		if(LVL < 2) {
		if(check && !(Cash < LVL2Cost)){
				LVL++;
				ShowLVL.guiTexture.texture = Image[1];
				PlayerPrefs.SetInt(@PrefName, 2);
				Buy.guiTexture.texture = button[LVL2Tag];
				Cash = (int)(Cash - LVL2Cost);
				PlayerPrefs.SetInt("Cash", Cash);
				PlayerPrefs.Save();
				check = false;
				PlayerPrefs.SetInt(@SkillName, @Skill);
				PlayerPrefs.Save();
			}
		}
		if(LVL < 3) {
		 if(check && !(Cash < LVL3Cost)){
				LVL++;
				ShowLVL.guiTexture.texture = Image[2];
				PlayerPrefs.SetInt(@PrefName, 3);
				Buy.guiTexture.texture = button[EndTag];
				Cash = (int)(Cash - LVL3Cost);
				PlayerPrefs.SetInt("Cash", Cash);
				PlayerPrefs.Save();
				check = false;
				PlayerPrefs.SetInt(@SkillName, @Skill);
				PlayerPrefs.Save();
			}
		}
		var S09 = PlayerPrefs.GetInt("S09");
		var S10 = PlayerPrefs.GetInt("S10");
		 // S09 fires whenever the stored level is nonzero, even if this click bought nothing.
		 if(LVL != 0 && S09 == 0) {
		 PlayerPrefs.SetInt("S09", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
			PlayerPrefs.Save();
		}
		 if (LVL == 3 && S10 == 0) {
		PlayerPrefs.SetInt("S10", 1);
		GameObject.Find("Celebration/NewSucces").animation.Play();
		PlayerPrefs.Save();
		 }
		var MSlvl = PlayerPrefs.GetInt("MaxSpeed");
		var TSlvl = PlayerPrefs.GetInt("Turning");
		var SSlvl = PlayerPrefs.GetInt("Shield");
		var Sk01lvl = PlayerPrefs.GetInt("Skill01");
		var Sk02lvl = PlayerPrefs.GetInt("Skill02");
		var Sk03lvl = PlayerPrefs.GetInt("Skill03");
		var Sk04lvl = PlayerPrefs.GetInt("Skill04");
		var Sk05lvl = PlayerPrefs.GetInt("Skill05");
		var Sk06lvl = PlayerPrefs.GetInt("Skill06");
		var S11 = PlayerPrefs.GetInt("S11");
		// S11 needs all nine listed keys at level 3, read fresh on every click.
		if( MSlvl == 3 && TSlvl == 3 && SSlvl == 3 && Sk01lvl == 3 && Sk02lvl == 3 && Sk03lvl == 3 && Sk04lvl == 3 && Sk05lvl == 3 && Sk06lvl == 3 && S11 == 0 ) {
			PlayerPrefs.SetInt("S11", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
	}
}
