/*
 * Shows the equipped passive skill's icon and applies its effect. Skill 1 acts once at start;
 * skills 2 and 3 act on a repeating timer whose period shrinks as the skill's level rises.
 */
using UnityEngine;

public class PassiveSkillHud : MonoBehaviour {

	public GUITexture Skill;
	public Texture2D[] SkillIcon;
	public int SkillNumber;

	private int PassiveSkill;
	private float CoolDown;
	private bool Switch;
	private int SkillLVL;
	private bool Reparable;
	private float timer;
	private float CD;
	// Use this for initialization
	void Start () {
	
	PassiveSkill = PlayerPrefs.GetInt ("PassiveSkill");
	
	Skill.guiTexture.texture=SkillIcon[PassiveSkill];
	
	// Example: skill 2 reads the key "Skill05".
	SkillLVL = PlayerPrefs.GetInt("Skill0"+(PassiveSkill+3));
	
	if (SkillLVL==3) CoolDown=2;
	if (SkillLVL==2) CoolDown=3;
	if (SkillLVL==1) CoolDown=4;
	
	
	if (PassiveSkill==1) GameObject.Find("Game_Controller").SendMessage("Antigrav",SkillLVL);
	
	// Level 3 gives 14 seconds between triggers, and level 1 gives 18.
	CD=20-(SkillLVL*2);
	
	}
	
	void Update () {
	
	timer += Time.deltaTime;
	
	if (PassiveSkill==2 && timer>CD)
		{
		GameObject.Find("Game_Controller").SendMessage ("Repare",5);
		Skill.animation.Play ();
		// Resetting timer restarts the interval.
		timer=0;
		}
		
	if (PassiveSkill==3 && timer>CD)
		{
		GameObject.Find("_GameManager").SendMessage ("AddTime",2);
		Skill.animation.Play ();
		timer=0;
		}
		
	}
	
}
