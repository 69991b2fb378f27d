using UnityEngine;

public class ReviveButton : MonoBehaviour
{

	public bool Revive;

	public string LevelToLoad;

	/// <summary>
	/// Revive restarts the race once: GameManager starts it by itself on Revive, and the next end
	/// goes to the score screen since Restartable is 0. Declining hides the revive screen this
	/// button sits on and shows the score screen now.
	/// </summary>
	public virtual void  OnMouseUp (){
		GameObject _SoundManager = GameObject.Find("_SoundManager");
		_SoundManager.SendMessage("ButtonSound");
		if (Revive) {
			PlayerPrefs.SetInt("Restartable", 0);
			PlayerPrefs.SetInt("Revive", 1);
			Time.timeScale = 1;
			Application.LoadLevel(LevelToLoad);
		} else {
			transform.parent.gameObject.SetActive(false);
			GameObject.Find("_GameManager").SendMessage("SendInfos");
		}
	}
}
