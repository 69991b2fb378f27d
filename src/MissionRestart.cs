/*
 * On mouse release, logs and reloads the scene named by the static EndMission.MissionName, resets
 * timeScale to 1 and plays the button sound.
 */
using UnityEngine;

public class MissionRestart : MonoBehaviour
{

	public virtual void  OnMouseUp (){
		Debug.Log(EndMission.MissionName);
		GameObject _SoundManager = GameObject.Find("_SoundManager");	
		Time.timeScale = 1;
		_SoundManager.SendMessage("ButtonSound");
		Application.LoadLevel(EndMission.MissionName);
	}
	

}
