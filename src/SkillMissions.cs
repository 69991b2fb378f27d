/*
 * Sets up a mission skill button whose inspector flags choose the icon and the action. A click
 * runs boost, slow motion or rocket with fixed waits, guarded by Switch. With Brake set, a touch
 * held on the button lowers SpeedDim toward 0.3 each frame and a release raises it back to 1.
 * Update scales the static ShipController.BoostSpeed by that factor.
 */
using UnityEngine;
using System.Collections;

public class SkillMissions : MonoBehaviour
{
	
	public GUITexture Skill;
	
	public Texture2D[] SkillIcon;

	public Color32 SkillOk;

	public Color32 SkillCharge;
	
	public bool SlowMotion;
	
	public bool TurboBoost;
	
	public bool Jump;
	
	public bool Brake;
	
	private bool Braking;
	
	private float SpeedDim;
	
	private float SpeedDimApplied = 1;
	
	private float CoolDown;
	
	private bool Switch;
	
	private int SkillLVL;

	private bool Reparable;
	
	private string Lang;

	public virtual void  Start (){
		int control = PlayerPrefs.GetInt("Commands");
		Vector3 pos = gameObject.transform.position;
		if (control == 1) {
			pos.x = 0.88f;
		} else {
			pos.x = 0.78f;
		}
		gameObject.transform.position = pos;
		// If several flags are set, the later checks decide the icon, so Brake overrides Jump,
		// then TurboBoost, then SlowMotion.
		if (SlowMotion)
			Skill.guiTexture.texture = SkillIcon[1];

		if (TurboBoost) 
			Skill.guiTexture.texture = SkillIcon[0];

		if (Jump) 
			Skill.guiTexture.texture = SkillIcon[2];

		
		if (Brake) 
			Skill.guiTexture.texture = SkillIcon[3];
			
		// SpeedDim starts at 1, which matches SpeedDimApplied, so the first Update multiplies
		// BoostSpeed by 1/1 and leaves it unchanged.
		Braking = false;
		SpeedDim = 1;
	}

	/// <summary>
	/// Each frame, the boost speed is scaled by the change of SpeedDim since the last frame, so it
	/// stays SpeedDim times its unbraked value.
	/// </summary>
	public virtual void  Update (){
		ShipController.BoostSpeed *= SpeedDim / SpeedDimApplied; SpeedDimApplied = SpeedDim;
		// While braking, SpeedDim falls 0.025 per frame, from 1 to 0.3 in about 28 frames. The
		// clamps absorb float overshoot, and the new value reaches BoostSpeed on the next frame:
		// 0.975 / 1 multiplies it by 0.975.
		if ((Braking) && (!(SpeedDim <= 0.3f))) 
			SpeedDim-= 0.025f;
		
		if (!(SpeedDim >= 0.3f)) 
			SpeedDim = 0.3f;
		
		if ((!Braking) && (!(SpeedDim >= 1)))
			SpeedDim+= 0.025f;
		
		if (!(SpeedDim <= 1))
			SpeedDim = 1;
	
		
		// A braking touch must begin on the Skill texture, but any touch that ends, anywhere on
		// screen, releases the brake.
		foreach (Touch t in Input.touches)
			if ((t.phase == TouchPhase.Began) && (Skill.HitTest(t.position)) && (Brake)) 
				Braking = true;
			else if ((t.phase == TouchPhase.Ended) && ((Skill != null)) && (Brake))
				Braking = false;
			

		
	}

	/// <summary>
	/// The blocks run in order. Because each block clears Switch at its end, one click with both
	/// TurboBoost and SlowMotion set runs the boost and then the slow motion. A Brake-only button
	/// does nothing here.
	/// </summary>
	public virtual IEnumerator OnMouseDown (){
		if ((TurboBoost) && (!Switch)) {
			GameObject _SoundManager = GameObject.Find("_SoundManager");
			_SoundManager.SendMessage("TurboSound");				
			GameObject.Find("Game_Controller").SendMessage("Boost", 1.5f);			
			Skill.guiTexture.color = SkillCharge;
			Switch = true;
			yield return new WaitForSeconds(3);
			Skill.guiTexture.color = SkillOk;
			Switch = false;
		}		
		if ((SlowMotion) && (!Switch)) {
			Switch = true;
			Time.timeScale = 0.5f;
			GameObject.Find("Game_Controller/MainCamera/FX_SlowMotion").particleSystem.emissionRate = 10;
			yield return new WaitForSeconds(2);
			GameObject.Find("Game_Controller/MainCamera/FX_SlowMotion").particleSystem.emissionRate = 0;
			Time.timeScale = 1;
			Skill.guiTexture.color = SkillCharge;
			GameObject _SoundManager = GameObject.Find("_SoundManager");
			_SoundManager.SendMessage("SlowMotionSound");
			yield return new WaitForSeconds(5);
			Skill.guiTexture.color = SkillOk;
			Switch = false;
		}		
		if ((Jump) && (!Switch)) {
			GameObject.Find("Game_Controller").SendMessage("Rocket");			
			Skill.guiTexture.color = SkillCharge;								
			GameObject _SoundManager = GameObject.Find("_SoundManager");
			_SoundManager.SendMessage("TurboSound");
			Switch = true;
			yield return new WaitForSeconds(2);
			Skill.guiTexture.color = SkillOk;
			Switch = false;
		}
	}

	public virtual void  Full ( bool IsFull  ){
		Reparable = IsFull;
	}
}
