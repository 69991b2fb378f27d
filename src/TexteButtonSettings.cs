/*
 * On mouse release, copies the extreme, mission and stats flags into the static ShipSettings
 * fields, setting false for any flag left unset, then loads LevelToLoad; the static values survive
 * the scene change.
 */
using UnityEngine;

public class TexteButtonSettings : MonoBehaviour
{

	public string LevelToLoad;
	
	public bool extreme;
	
	public bool mission;
	
	public bool stats;

	public virtual void  OnMouseUp (){
		if (extreme == true) {
			ShipSettings.ExtremeSettings = true;
		} else {
			ShipSettings.ExtremeSettings = false;
		}
		if (mission == true) {
			ShipSettings.MissionSettings = true;
		} else {
			ShipSettings.MissionSettings = false;
		}
		if (stats == true) {
			ShipSettings.UseSavedStats = true;
		} else {
			ShipSettings.UseSavedStats = false;
		}
		
		Application.LoadLevel(LevelToLoad);
	}


}
