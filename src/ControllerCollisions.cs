using UnityEngine;

/// <summary>
/// ControllerCollisions.cs
/// Envoie le message d'activation du pickUp;
/// </summary>

public class ControllerCollisions : MonoBehaviour 
{	public GameObject PickUp;
	
	// Use this for initialization
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{}
	
	/// <summary>
	/// This fires for each hit while the CharacterController moves into the object, so one pickup
	/// can receive SpeedBoost on several frames.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if(hit.gameObject.tag == "Boost")
        {
            PickUp = hit.gameObject;
            PickUp.SendMessage("SpeedBoost");
        }
	}
}
