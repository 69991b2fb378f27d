/*
 * On mouse release, resets timeScale to 1, plays the button sound and loads the scene named
 * LevelToLoad.
 */
using UnityEngine;

public class TexteButton : MonoBehaviour
{

	public string LevelToLoad;

	public virtual void  OnMouseUp (){
		GameObject _SoundManager = GameObject.Find("_SoundManager");
		Time.timeScale = 1;
		_SoundManager.SendMessage("ButtonSound");
		Application.LoadLevel(LevelToLoad);
	}


}
