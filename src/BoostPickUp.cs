using UnityEngine;

/// <summary>
/// BoostPickUp.cs
/// PickUp de vitesse : transmet le boost au vaisseau quand ControllerCollisions le touche
/// </summary>
public class BoostPickUp : MonoBehaviour 
{
	void SpeedBoost()
	{
		GameObject.Find("Game_Controller").SendMessage("BoostPickUp");
	}
}
