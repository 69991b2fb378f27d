/*
 * Destroys this object when a Player or PickUpKiller collider leaves its trigger.
 */
using UnityEngine;

[System.Serializable]
public class TrackKiller : MonoBehaviour {

public void OnTriggerExit(Collider col) {
		if (col.gameObject.tag == "Player")
			Destroy(gameObject);	
		if (col.gameObject.tag == "PickUpKiller")
			Destroy(gameObject);	
	}
}
