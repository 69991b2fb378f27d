/*
 * On click, loads LevelToLoad when PlayerPrefs BonusStart is 1, otherwise asks _GameManager to
 * start the game.
 */
using UnityEngine;
[System.Serializable]
public class StartGame : MonoBehaviour{

	public string LevelToLoad;
	public void OnMouseDown () {
	GameObject.Find("_SoundManager").SendMessage("ButtonSound");
	var Bonus = PlayerPrefs.GetInt("BonusStart");
	if(Bonus == 1){
	Application.LoadLevel(LevelToLoad);
	}else{
	GameObject.Find("_GameManager").SendMessage("StartGame");
	}
	}
}
