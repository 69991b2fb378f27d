/*
 * Sets up one skill button from saved settings: its position from the control scheme, its icon
 * from ActiveSkill, and a cooldown from that skill's saved level. A click then runs the skill as a
 * coroutine: 1 boosts, 2 halves time speed for a while, and 3 fires a rocket. Switch and the
 * SkillCharge tint block any repeat until the wait ends.
 */
using UnityEngine;
using System.Collections;

public class SkillHud : MonoBehaviour
{
	
	public GUITexture Skill;
	
	public Texture2D[] SkillIcon;

	public int SkillNumber;

	public Color32 SkillOk;

	public Color32 SkillCharge;
	
	private int ActiveSkill;
	
	private float CoolDown;
	
	private bool Switch;
	
	private int SkillLVL;
	
	private bool Reparable;
	
	private string Lang;

	public virtual void  Start (){
		int control = PlayerPrefs.GetInt("Commands");
		Vector3 pos = gameObject.transform.position;
		// GUITexture positions are in viewport units, so 0.88 and 0.78 are fractions of the screen
		// width.
		if (control == 1) {
			pos.x = 0.88f;
		} else {
			pos.x = 0.78f;
		}
		gameObject.transform.position = pos;
		
		string value = Application.systemLanguage.ToString();
		if (value == "French") {
			Lang = "Fr";
		} else {
			Lang = "Eng";
		}
		ActiveSkill = PlayerPrefs.GetInt("ActiveSkill");
		Skill.guiTexture.texture = SkillIcon[ActiveSkill];	
		// The key is "Skill0" plus the number, so ActiveSkill 3 reads "Skill03".
		string name = "Skill0" + ActiveSkill;
		SkillLVL = PlayerPrefs.GetInt(name);
		// Levels 1 to 3 give base cooldowns of 4, 3 and 2 seconds. At level 0 or unset, the tint
		// stays as it is and CoolDown stays 0, so the waits take no time.
		if (SkillLVL != 0) 
			Skill.guiTexture.color = SkillOk;

		if (SkillLVL == 3) 
			CoolDown = 2;
		if (SkillLVL == 2)
			CoolDown = 3;
		if (SkillLVL == 1)
			CoolDown = 4;
	}

	/// <summary>
	/// Unity runs an IEnumerator OnMouseUp as a coroutine. Switch is set before each yield, so a
	/// click during a wait skips the blocks; level 2 waits 3 × 3 = 9 s after a boost.
	/// </summary>
	public virtual IEnumerator OnMouseUp (){
		
		if ((ActiveSkill == 1) && (!Switch)) {
			GameObject _SoundManager = GameObject.Find("_SoundManager");
			_SoundManager.SendMessage("TurboSound");				
			GameObject.Find("Game_Controller").SendMessage("Boost", 1.5f);			
			Skill.guiTexture.color = SkillCharge;
			Switch = true;
			yield return new WaitForSeconds(CoolDown * 3);
			Skill.guiTexture.color = SkillOk;
			Switch = false;
		}		
		if ((ActiveSkill == 2) && (!Switch)) {
			Switch = true;
			// The 2-second wait counts scaled time at 0.5, so slow motion lasts about 4 real
			// seconds before the cooldown tint and its own wait begin.
			Time.timeScale = 0.5f;
			GameObject.Find("Game_Controller/MainCamera/FX_SlowMotion").particleSystem.emissionRate = 10;
			yield return new WaitForSeconds(2);
			GameObject.Find("Game_Controller/MainCamera/FX_SlowMotion").particleSystem.emissionRate = 0;
			Time.timeScale = 1;
			Skill.guiTexture.color = SkillCharge;
			GameObject _SoundManager = GameObject.Find("_SoundManager");
			_SoundManager.SendMessage("SlowMotionSound");
			yield return new WaitForSeconds(CoolDown * 3);
			Skill.guiTexture.color = SkillOk;
			Switch = false;
		}		
		if ((ActiveSkill == 3) && (!Switch)) {
			GameObject.Find("Game_Controller").SendMessage("Rocket");			
			Skill.guiTexture.color = SkillCharge;								
			GameObject _SoundManager = GameObject.Find("_SoundManager");
			_SoundManager.SendMessage("TurboSound");
			Switch = true;
			yield return new WaitForSeconds(CoolDown * 4);
			Skill.guiTexture.color = SkillOk;
			Switch = false;
		}
		
		
	}

	public virtual void  Full ( bool IsFull  ){
		Reparable = IsFull;
	}
}
