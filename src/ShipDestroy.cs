/*
 * Damages a Player-tagged object in contact with this collider, with sound, a screen effect and an
 * impact prefab, then waits on a frame-counted cooldown.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ShipDestroy : MonoBehaviour{
	
	private GameObject MyCollider;
	public float Damage = 5;
	public Transform HitPrefab;
	private bool Active = true;
	private float time;
	
	public void Update () {  // apres gestion des collisions avec les mineures
          	// Counts frames, not seconds, and runs whether or not a hit happened, so the next hit
          	// can come 1 to 61 frames later.
          	time += 1;
          if( time > 60){
          Active = true;
     time = 0;
     }
	}
	
	public void OnCollisionStay (Collision collision) {
    	
    MyCollider = collision.gameObject;
    if(MyCollider.gameObject.tag == "Player" && Active){
    GameObject.Find("_SoundManager").SendMessage("HitSound");
	ContactPoint contact = collision.contacts[0];
	Vector3 pos = contact.point;
	Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
    GameObject.Find("Game_Controller").SendMessage("Damage",Damage);
    GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
	Instantiate (HitPrefab,pos,rot);
	Active = false;
	
    	}
    }
}
