using UnityEngine;

[System.Serializable]
public class ShipRepulse : MonoBehaviour {

	/// <summary>
	/// cpt counts frames, and when it passes 60 the hit is re-armed.
	/// </summary>
	private float cpt;
	private GameObject MyCollider;
	public Transform HitPrefab;
	public float Impulse;
	private bool Active;

/// <summary>
/// The hit starts armed so that the first contact counts.
/// </summary>
public ShipRepulse(){
	Active= true;
	}
public void Update() {
		// The count keeps running while armed, so the wait after a hit is up to 61 frames.
		cpt+=1;
		if(cpt>60)
		{
			Active = true;
			cpt=0;
		}
	}
public void OnCollisionStay(Collision collision) {
		MyCollider = collision.gameObject;
		
		// A hit counts only while the Player stays in contact and the hit is armed.
		if(MyCollider.gameObject.tag=="Player" && Active)
		{
			GameObject.Find("_SoundManager").SendMessage("HitSound");
			// Get information on the first contact
	        ContactPoint contact = collision.contacts[0];
	        Vector3 pos = contact.point;
	        // This turns the hit effect's up axis to match the surface normal at the contact.
	        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);

	        // add a decal hit effect at touch location.
	        Instantiate(HitPrefab, pos, rot);
			
			// The controller is told to apply 2 damage and a push of Impulse, then to allow
			// turning again.
			GameObject.Find("Game_Controller").SendMessage("Damage",2);
			
			GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
			GameObject.Find("Game_Controller").SendMessage("Repulse",Impulse);
			GameObject.Find("Game_Controller").SendMessage("CanTurn");
			// Disarms the hit until the frame counter re-arms it.
			Active = false;
		}
	}
}
