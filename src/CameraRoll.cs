using UnityEngine;

/// <summary>
/// CameraRoll.cs
/// Script s'occupant de la rotation de la caméra.
/// </summary>

public class CameraRoll : MonoBehaviour 
{	public int smooth = 3;
	public float tiltAngle = 15.0f;
	public float ManualInput;
	
	private string PlateformController;
	/// <summary>
	/// IsOn multiplies every tilt. A value of 0 eases the roll back to level, and 1 lets input
	/// through.
	/// </summary>
	private float IsOn;
	
	void Start()
	{
		IsOn = 0; // Caméra à zéro
	}
	
	/// <summary>
	/// PlateformController is null until a Device message arrives, so no branch runs and the camera
	/// stays put until then.
	/// </summary>
	void Update ()
	{
		/* 3 systèmes de rotation de la caméra selon la plate-forme choisie :
		 * Mobile = accelerometre ; PC ou MAC = axe Horizontal ; Touch = réception d'une valeur
		 */		 

		/**
		 * Plate-forme Mobile
		 */
		if (PlateformController == "Mobile"){
			float tilt = -Input.acceleration.x * IsOn;
			// Calcul les angles X, Y, Z de la caméra
			float tiltAroundZ = tilt * tiltAngle * 4;
			float tiltAroundY = tilt * tiltAngle / 2;
			float tiltAroundX = 25;
			// Applique l'angle de rotation calculé
     		Quaternion target = Quaternion.Euler(tiltAroundX, tiltAroundY, tiltAroundZ);
    		// Slerp moves deltaTime * smooth of the way each frame. At 60 fps with smooth 3 that
    		// is 5 percent, so the camera eases instead of snapping.
    		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
		}
		/**
		 * Plate-forme PC ou MAC
		 */
		if (PlateformController == "PC"){
			float tilt = -Input.GetAxis("Horizontal") * IsOn;
			// Calcul les angles X, Y, Z de la caméra
			float tiltAroundZ = tilt * tiltAngle / 2;
			float tiltAroundY = tilt * tiltAngle / 2;
			float tiltAroundX = 25;
			// Applique l'angle de rotation calculé
     		Quaternion target = Quaternion.Euler(tiltAroundX, tiltAroundZ, tiltAroundY);
    		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
		}
		
		/**
		 * Plate-forme Touchscreen
		 */
		if (PlateformController == "Touch"){
			float tilt = -ManualInput * IsOn;
			// Calcul les angles X, Y, Z de la caméra
			float tiltAroundZ = tilt * tiltAngle / 2;
			float tiltAroundY = tilt * tiltAngle / 2;
			float tiltAroundX = 25;
			// Applique l'angle de rotation calculé
     		Quaternion target = Quaternion.Euler(tiltAroundX, tiltAroundY, tiltAroundZ);
    		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
		}
	}
	
	/// <summary>
	/// Device, Active and GetInputDir receive values that other scripts send by name.
	/// </summary>
	void Device(string Plateform) 
	{	PlateformController = Plateform; }
	//Assigne la plateform sur laquelle le jeu tourne a PlateformController. 
	//Varie selon le script Device.cs

	void Active(float On) { IsOn = On; }
	//Active la rotation s'il n'y rien à l'intérieur de la collision.
	//varie selon le script de CollisionCam
	
	void GetInputDir(float InputDir)  {ManualInput = InputDir; }
	
}
