/*
 * Damages and slows a Player-tagged object inside this trigger, then waits a cooldown of up to 21
 * frames.
 */
using UnityEngine;
[System.Serializable]
public class ShipSlow : MonoBehaviour{

	public float Damage;
	private bool Active = true;
	private float time;
	
	public void Update () {  // apres gestion des collisions des mineures
          	time += 1;
          if( time > 20){
          Active = true;
     time = 0;
     }
	}
	
	public void OnTriggerStay (Collider collision) {
    	
    if(collision.gameObject.tag == "Player" && Active){
    // Damage and SlowDown go to the colliding object itself, not to Game_Controller.
    collision.SendMessage("Damage",Damage);
    collision.SendMessage("SlowDown");
    GameObject.Find("_SoundManager").SendMessage("SlowSound");
    GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
    // FX_Electric is also tinted cyan elsewhere, so its colour is set before each emit.
    GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.startColor = Color.red;
    GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.Emit(3);
	Active = false;
	
    	}
    }
}
