/*
 * Shocks a Player-tagged object inside this trigger with damage, sound and cyan particles, and
 * destroys this object when a PickUpKiller-tagged collider leaves the trigger.
 */
using UnityEngine;
[System.Serializable]
public class ShipElectrify : MonoBehaviour{
	
	public float Damage = 5;
	private bool Active = true;
	
	public void OnTriggerStay (Collider col) {
	if(col.gameObject.tag == "Player" && Active){
		GameObject.Find("_SoundManager").SendMessage("ElectricSound");
        GameObject.Find("Game_Controller").SendMessage("Damage",Damage);
        GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.startColor = Color.cyan;
        GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.Emit(10);
		GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
		// Nothing here sets Active back to true, so this component deals its damage once.
		Active = false;
		}
	}
    public void OnTriggerExit(Collider col) {      
 	if (col.gameObject.tag == "PickUpKiller") {
  	Destroy(gameObject);
	}
    }
}
