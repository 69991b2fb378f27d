/*
 * On mouse release, resets timeScale to 1, stores MenuToLoad in the static
 * HighScoreManager.ActiveMenu, plays the button sound and loads LevelToLoad.
 */
using UnityEngine;

public class LoadHomeMenuSet : MonoBehaviour
{
	
	public string LevelToLoad;
	
	public int MenuToLoad;

	public virtual void  OnMouseUp (){
		
		
		Time.timeScale = 1;
		HighScoreManager.ActiveMenu = MenuToLoad;
		GameObject _SoundManager = GameObject.Find("_SoundManager");
		_SoundManager.SendMessage("ButtonSound");
		Application.LoadLevel(LevelToLoad);
		
	}
}
