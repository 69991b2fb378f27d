/*
 * Shows minutes and seconds since the game started on two GUI texts until StopTimer freezes them.
 */
using UnityEngine;
[System.Serializable]
public class Timer : MonoBehaviour{

	public GUIText ShowSec;
	public GUIText ShowMin;
	private float sec;
	private int min;
	private bool GameActive = true;
	private float time;
	public void Start () {
	time = 0; 
	}
	public void FixedUpdate() {
			if(GameActive){
			time = Time.time;
			sec = Mathf.Round(time);
			min = Mathf.FloorToInt(time / 60);
			ShowMin.text = ""+min;
			if(time > 60){ // textsec = (Time.time - (s x 60))
			// Past 60 seconds, time 75.3 gives min 1 and sec 15.3, shown unrounded.
			sec = time - min *60;
			}
			ShowSec.text = ""+sec;
			}
			}
			
	public void StopTimer () {
		GameActive = false;
	}
}
