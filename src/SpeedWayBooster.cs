/*
 * Boosts a Player-tagged object entering this trigger and adds points, the tier set by this
 * object's z against three PlayerPrefs thresholds read in Start.
 */
using UnityEngine;
[System.Serializable]
public class SpeedWayBooster : MonoBehaviour{

	private float Cap1;
	private float Cap2;
	private float Cap3;
	public void Start () {
	 Cap1 = PlayerPrefs.GetFloat("Cap1");
	 Cap2 = PlayerPrefs.GetFloat("Cap2");
	 Cap3 = PlayerPrefs.GetFloat("Cap3");
	}

	public void OnTriggerEnter (Collider col) {
	if(col.gameObject.tag == "Player"){
	GameObject.Find("_SoundManager").SendMessage("BoostSound");
	Vector3 Position;
	Position = transform.position;
	float Boost = 8;
	var Boost2 = 10.0f;
	var Boost3 = 12.0f;
	var Boost4 = 14.0f;
			// With ascending caps one branch runs: caps 100, 200, 300 and z 150 give boost 10 and
			// 10 points. Unset caps read 0, so any z of 0 or more takes the last branch.
			if(Position.z < Cap1){
				GameObject.Find("Game_Controller").SendMessage("SpeedWay",Boost);
				GameObject.Find("_GameManager").SendMessage("AddPoints",5);
				}
			if(Position.z >= Cap1 && Position.z < Cap2){
				GameObject.Find("Game_Controller").SendMessage("SpeedWay",Boost2);
				GameObject.Find("_GameManager").SendMessage("AddPoints",10);
				}
			if(Position.z >= Cap2 && Position.z < Cap3){
				GameObject.Find("Game_Controller").SendMessage("SpeedWay",Boost3);
				GameObject.Find("_GameManager").SendMessage("AddPoints",50);
				}
			if(Position.z >= Cap3){
				GameObject.Find("Game_Controller").SendMessage("SpeedWay",Boost4);
				GameObject.Find("_GameManager").SendMessage("AddPoints",50);
				}
		}
	}
}
