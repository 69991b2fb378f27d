/*
 * Click handler that switches menu panels. It ignores the click while MissionRequired is set and
 * the MissionName pref is 0, and otherwise plays a sound, shows one panel and hides another.
 */
using UnityEngine;

[System.Serializable]
public class NavButton : MonoBehaviour {
	
	public GameObject ShowMenu;
	public GameObject HideMenu;
	public bool MissionRequired;
	public string MissionName;
	
	public virtual void OnMouseDown() {
		
		if(PlayerPrefs.GetInt(MissionName) == 0 && MissionRequired) return;
		else 
		GameObject.Find("_SoundManager").SendMessage("ButtonSound");
		
		if(ShowMenu != null) ShowMenu.SetActive(true);
		if(HideMenu != null) HideMenu.SetActive(false);
	}
}
