using UnityEngine;
using System.Collections;

/// <summary>
/// ShipController.cs
/// script contrôlant le vaisseau et ses effets visuelles
/// </summary>
public class ShipController : MonoBehaviour 
{	
	/// <summary>
	/// These statics are shared by every ShipController and read by ShipFX. Start resets MaxHealth,
	/// BoostSpeed and TimeOut each run.
	/// </summary>
	[System.NonSerialized]
	public static int MaxHealth;	// Health du vaisseau
	
	[System.NonSerialized]
	public static float BoostSpeed;	// Vitesse du vaisseau
	private float	  speed;		// Vitesse maximum
	private float     SideSpeed;	// Vélocité sur l'axe X
	private float	  Shield;		// Valeur du bouclier
	private float 	  TurboPickUp;  // Bonus de vitesse du PickUp
	private float     ManualInput;	// Référence pour la valeur de l'entrée manuelle
	private float     TurboTime;	// Temps maximum du boost
	private float 	  SpeedCap;		// Vitesse de base
	private float	  BoostTimer;	// Timer du boost
	private bool	  Boosted;		// Vitesse boosté
	private float	  StopMove = 1;	// Indicateur de mouvement
	private float	  Turn = 1;		// Indicateur de virage
	private bool	  RocketBoost;	// Indicateur de rocketBoost
	private float	  SlowFactor;	// Ralentissement additionnel (Arbre de compétences)
	private float	  SpeedWayCD;	// Temps du SpeedWay
	private bool	  IsSpeedWay;	// Déclanche le SpeedWay
	private bool	  TurboFadeOut; // Déclanche le baisse de vitesse après un boost
	
	public GameObject ShipAnim;		// Reference à l'animaiton du vaisseau
	public GameObject ShieldFX;		// Reference à l'effet Bouclier
	public Texture2D[] ShieldMap;	// Reference aux skins de Bouclier
	public Camera MyCam;			// Reference à la caméra
	public GameObject Ship;			// Reference au vaisseau
	public GameObject SlowDebuff;	// Reference à l'effet de ralentissement
	private GameObject Message;		// Reference à l'objet qui affiche les messages
	
	private bool EngineSound = true;// Indicateur de son d'engin
	private string PlateformController;	// Indicateur de type de controle (Mobile, PC, Touch)
	private bool Dead; 				// Indicateur de Mort
	[System.NonSerialized]
	public static bool TimeOut; 	// Indicateur de fin de vie du jeu
	private int SpeedLVL;			// Valeur de leveling du Skill Vitesse
	private int TurningLVL;			// Valeur de leveling du Skill Virage
	private int ShieldLVL;			// Valeur de leveling du Skill Bouclier
	private string Lang;			// Valeur de la langue choisie par l'utilisateur
	
	void Start () 
    {
		Message = GameObject.Find("Celebration/Messages");
		audio.Play();
		// StopMove starts at 0, so the ship holds still until an Active message sets it to 1.
		SpeedCap = 5;	StopMove = 0;
		BoostSpeed = 3; 
		// Boosted starts true, so the first TurboTime seconds count as a boost. At expiry,
		// BoostSpeed 3 is divided by 1.35, to about 2.22.
		Boosted = true;

		speed = 5.50f;
		SideSpeed = 0.90f;
		Shield = 25;
		TurboPickUp = 1.35f;
		TurboTime = 10;
		if (ShipSettings.MissionSettings)
		{
			speed = 7f;
			SideSpeed = 1.15f;
			Shield = 50;
			TurboPickUp = 1.35f;
			TurboTime = 10;
		}
		// This is checked after MissionSettings, so the Extreme values win when both flags are
		// set.
		if (ShipSettings.ExtremeSettings)
		{
			speed = 7f;
			SideSpeed = 1.40f;
			// With Shield at 0, Damage divides by zero in float and gets infinity, so any positive
			// hit empties health.
			Shield = 0;
			TurboPickUp = 1.35f;
			TurboTime = 3;
		}

		TimeOut = false;
		MaxHealth = 100;
		if (PlayerPrefs.GetString("Language") == "French") Lang = "Fr";
		ShieldFX.renderer.material.mainTexture = ShieldMap[0];

		/**
		 * Système de récupération des PlayerPrefs combiant aux Skills
		 * Si le script de chargement de Skill est actif
		 */ 
		if (ShipSettings.UseSavedStats)
		{
			SpeedLVL = PlayerPrefs.GetInt("MaxSpeed");
			TurningLVL = PlayerPrefs.GetInt("Turning");
			ShieldLVL = PlayerPrefs.GetInt("Shield");
			
			// Level 0, or any value outside 1 to 3, keeps the mode defaults set above.
			if (SpeedLVL == 1) speed = 6.0f; 
			if (SpeedLVL == 2) speed = 6.5f;
			if (SpeedLVL == 3) speed = 7f;
			// SpeedCap is raised to speed only here; without saved stats it stays at 5 even when
			// speed is 7.
			SpeedCap = speed;
			
			if (TurningLVL == 1) SideSpeed = 0.95f;
			if (TurningLVL == 2) SideSpeed = 1.05f;
			if (TurningLVL == 3) SideSpeed = 1.2f;
			 
			// ShieldMap needs at least four entries for shield level 3.
			if (ShieldLVL == 1) {Shield = 50; ShieldFX.renderer.material.mainTexture = ShieldMap[1];}
			if (ShieldLVL == 2) {Shield = 75; ShieldFX.renderer.material.mainTexture = ShieldMap[2];}
			if (ShieldLVL == 3) {Shield = 100; ShieldFX.renderer.material.mainTexture = ShieldMap[3];}
		}
	}
	
	void Update () 
	{

		if (PlateformController == "Touch")
		{
			/**
			 * Défnit la vélocité, et la rotation du vaisseau selon les entrées provenantes du TouchInput
			 *
			 * velocity.y		= La vélocité appliquée quand il ne bouge que sur l'axe Z
			 * rotationDelta.y  = La rotation quand le vaisseau tourne
			 * 
			 * velocity.z		= La vélocité appliquée quand le vaisseau bouge sur l'axe X et Z
			 * rotationDelta.z	= La rotation quand le vaisseau bouge de droite a gauche, ou vice et verca,
			 * 					  le spécial est de faire tourner le vaisseau sur l'axe Z au lieu de l'axe Y,
			 * 					  permettant un effet de banking courant dans les jeux d'action.	
			 * velocity.x		= La vélocité appliquée quand le vaisseau bouge sur l'axe X
			 */
			Vector3 rotationDelta = new Vector3(); 
			Vector3 velocity = new Vector3();
			// At BoostSpeed 3 this is 1.2, so side speed grows far more slowly than forward speed,
			// which is multiplied by BoostSpeed in full.
			float BoostFactor = 1f + BoostSpeed / 15;
			
			velocity.z = 1;
			velocity.z *= StopMove;
			
			velocity.x = ManualInput * 2;
			velocity.x *= StopMove;
			velocity.x *= Turn;
			velocity.x *= SideSpeed;
			velocity.x *= BoostFactor;
			
			rotationDelta.y = -((ManualInput * 0.5f)  * StopMove) * Turn;
			
			rotationDelta.z = ManualInput *  2;
			rotationDelta.z *= StopMove;
			rotationDelta.z *= Turn;
			
			// Scaling by deltaTime keeps movement per second rather than per frame. Translate
			// moves in the ship's local space.
			velocity *= Time.deltaTime;
			velocity.z *= BoostSpeed;
			//On applique la vélocité et la rotation sur le vaisseau selon la variable de vitesse.
			transform.Translate(velocity * speed);
			transform.Rotate(rotationDelta * Time.deltaTime, Space.Self);
		}

		/**
		 * Valeurs identiques pour le mode PC
		 */
		if (PlateformController == "PC")
		{
			Vector3 rotationDelta = new Vector3();
			Vector3 velocity = new Vector3();
			float BoostFactor = 1f + BoostSpeed / 15 ;
			
			velocity.z = 1;
			velocity.z *= StopMove;
			
			velocity.x = Input.GetAxis("Horizontal") * 2;
			velocity.x *= StopMove;
			velocity.x *= Turn;
			velocity.x *= SideSpeed;
			velocity.x *= BoostFactor;
			
			rotationDelta.y = -((Input.GetAxis("Horizontal") * 0.5f)  * StopMove) * Turn;
			
			rotationDelta.z = Input.GetAxis("Horizontal") *  2;
			rotationDelta.z *= StopMove;
			rotationDelta.z *= Turn;
			
			velocity *= Time.deltaTime;
			velocity.z *= BoostSpeed;
			transform.Translate(velocity * speed );
			transform.Rotate(rotationDelta * Time.deltaTime, Space.Self);
		}	
		
		if (PlateformController == "Mobile")
		{
			Vector3 velocity = new Vector3();
			
			velocity.z = 1;
			velocity.z *= StopMove;
			
			// At BoostSpeed 3 and SideSpeed 0.9, the sideways factor is 0.9 * 1.5 * 3 = 4.05 per
			// unit of tilt.
			velocity.x = Input.acceleration.x * SideSpeed;
			velocity.x *= StopMove;
			velocity.x *= BoostSpeed / 2;
			velocity.x *= Turn;
			velocity.x *= 3;

			velocity *= Time.deltaTime;
			velocity.z *= BoostSpeed;
			transform.Translate(velocity * speed);
		}
		
		//Si Boosted = true && le boost n'as pas atteint le maximum, alors le vaisseau accellère
		if (Boosted == true && BoostSpeed < 3) BoostSpeed +=  Time.deltaTime / 2f;
		// a l'inverse, le vaisseau ralenti (s'utilise plus dans le jeu)
		if (Boosted == false && BoostSpeed > 3)  BoostSpeed -= Time.deltaTime / 2f;
		
		/**
		 * Timer du boost, quand le compte atteint TurboTime, Boosted passe en faux
		 * Ratio de ralentissement selon la vitesse
		 */
		if (Boosted == true)
		{	BoostTimer += Time.deltaTime;
			// BoostPickUp resets BoostTimer, so the boost runs TurboTime seconds after the last
			// pickup. It ends by undoing a single TurboPickUp multiplication.
			if (BoostTimer > TurboTime){	
				BoostSpeed /= TurboPickUp; 
				Boosted = false;
				BoostTimer = 0;
			}
		}
		
		/**
		 * Vérifie si a MaxHealth est a 0 ou moins et le statu de Mort est true
		 * Envoie l'Etat de MaxHealth au GameManager avec GetHealth
		 * Envoie le message de la mort aux _GameManager
		 */
		if (MaxHealth <= 0 && Dead == false)
		{	GameObject.Find("_GameManager").SendMessage("GetHealth", MaxHealth);
			GameObject.Find("_GameManager").SendMessage("Death");
			Dead = true;
		}
		
		/**
		 * Déclanche le statu de ralentissement du joueur
		 */
		if (TimeOut == true) StopShip();
		
		/* SpeedWay*/
		if (IsSpeedWay == true)
		{
			// This counts frames, not seconds. After 120 frames, a BoostSpeed above 5 drops 2
			// percent per frame, and the effect ends once the count passes 180 with BoostSpeed
			// still above 5.
			SpeedWayCD += 1;
			if (SpeedWayCD > 120 && BoostSpeed > 5) BoostSpeed *= 0.98f;
			if (SpeedWayCD > 180 && BoostSpeed > 5)
			{
				SpeedWayCD = 0;
				IsSpeedWay = false;
			}
		}
			// Déclanche le succès par distance		
		SuccesDistance();
		ShipEffects();
		if (TurboFadeOut == true) TurboDim();
	}
	
	// Boost du vaisseau ^_^
	void BoostPickUp()
	{ 
		BoostTimer = 0;
		// Pickups are ignored during TurboFadeOut. Otherwise speed is multiplied and then clamped,
		// e.g. 4 * 1.35 = 5.4 becomes SpeedCap 5.
		if (BoostSpeed < SpeedCap && TurboFadeOut == false) {Boosted = true; BoostSpeed *= TurboPickUp;}
		if (BoostSpeed > SpeedCap && TurboFadeOut == false) BoostSpeed = SpeedCap;
	}
	/// <summary>
	/// Speed is set directly to 7 * X and TurboDim brings it back down. With X 1 and SpeedCap 5,
	/// that takes 80 frames at 0.025 per frame.
	/// </summary>
	void Boost(float X) {BoostSpeed = 7 * X;TurboFadeOut = true;}
	public void TurboDim()
	{
		if (BoostSpeed > SpeedCap) BoostSpeed -= 0.025f;
		if (BoostSpeed <=  SpeedCap) 
		{
			TurboFadeOut = false;
			BoostSpeed = SpeedCap;
		}
	}
	
	/** 
	 * Coroutine de ralentissement du vaisseau
	 * affichage du debuff
	 * réduction de la vitesse
	 * 0.5 seconde d'attente avant la fin de l'effet
	 */
	IEnumerator SlowDown()
	{
		SlowDebuff.renderer.enabled = true;
		// Speed is not restored afterwards; only the debuff visual is hidden after 0.5 s. At
		// Antigrav level 3 the factor reaches 1.0 and cancels the slow.
		BoostSpeed *= 0.4f + SlowFactor;
		yield return new WaitForSeconds(0.5f);
		SlowDebuff.renderer.enabled = false;
	}

	// Valeurs de dégat reçu
	void Damage(float Amount)
	{		
		// Damage grows with Amount squared and BoostSpeed squared. With Shield 50, BoostSpeed 3
		// and Amount 2: 2 * 9 / 6 / 0.5 = 6, then 2 * 6 * 0.8 = 9.6, so health goes from 100 to 90
		// after truncation.
		float ShieldReduction = Shield /100;
		float ApplyDamage = Amount * (BoostSpeed * BoostSpeed) /6 / ShieldReduction;
		float MaxDamage = Amount * ApplyDamage * 0.80f;
		
		// This keeps health from going below 0.
		if (MaxDamage > MaxHealth) MaxHealth = 0;
		else MaxHealth = (int)(MaxHealth - MaxDamage);
	}

	// Mort :( du vaisseau
	void Death()
	{
		 BoostSpeed = 0; StopMove = 0;
		 gameObject.SendMessage("fxExplosion");
		 audio.Stop();
		 GameObject.Find("Game_Controller/Ship").SetActive(false);
		 Destroy(collider);
		 Destroy(rigidbody);
	}

	/**
	 * Methodes qui sont appelés dans les autres scripts
	 */
	void Device(string Plateform) {PlateformController = Plateform;}
	void Active() {StopMove = 1;}
	void StopEngineSound() {EngineSound = false;}
	void Repulse(float impulse) {rigidbody.AddForce(impulse,0,0);}
	
	/**
	 * Coroutine impossible a tourner sur le coté si une collision
	 * se produit.
	 */
	IEnumerator CanTurn()
	{
		Turn = 0;
		yield return new WaitForSeconds(1);
		Turn = 1;
	}
	
	/** 
	 * Réparation du vaisseau
	 */
	void Repare(float Amount)
	{
		float AmountCalc = MaxHealth + Amount;
		
		// At 100 or more, only the already-full message is shown. A repair never raises health
		// above 100.
		if (MaxHealth < 100)
		{
			GameObject.Find("GUI/Skill01").SendMessage("Full", true);
			if (AmountCalc < 100)
			{	Debug.Log ("Repare");
				GameObject.Find("_SoundManager").SendMessage("RepareSound");
				MaxHealth = (int)(MaxHealth + Amount);
			}
			else MaxHealth = 100;
			
			if (Lang == "Fr")Message.SendMessage("ShowMessage", 7);	// Rapaire +
			else Message.SendMessage("ShowMessage", 2);	// Rapaire +
		}
		else
			if (Lang == "Fr")Message.SendMessage("ShowMessage", 8);	// Déjà Full
			else Message.SendMessage("ShowMessage", 4);	// Déjà Full
	}
	
	/**
	 * Coroutine Rocket Boost
	 */
	IEnumerator Rocket()
	{
		// Physics.gravity is global, so every rigidbody floats during the lift, and gravity is
		// left at -6 afterwards.
		Physics.gravity = new Vector3(0f,0f,0f);
		rigidbody.AddForce(Vector3.up * 200);
		MyCam.animation.Play();
		yield return new WaitForSeconds(0.3f);
		// This call is made for its timer reset; the next line overwrites any speed change it
		// makes.
		BoostPickUp();
		BoostSpeed = 10;
		ShipAnim.animation.Play();
		yield return new WaitForSeconds(0.75f);
		Physics.gravity = new Vector3(0f, -20f, 0f);
		yield return new WaitForSeconds(0.5f);
		Physics.gravity = new Vector3(0f, -6f, 0f);
	}
	
	/**
	 * Skill SpeedWay
	 */
	void SpeedWay(float LVL)
	{
		Boosted = true;
		IsSpeedWay = true;
		SpeedWayCD = 0;
		if (BoostSpeed < LVL) BoostSpeed = LVL;
	}
	
	/**
	 * Skill Ralentiseur
	 */
	void Antigrav(int z) { SlowFactor = z * 0.2f; }
	
	/**
	 * Methode de réception de valeur pour le TouchInput
	 */
	void GetInputDir(float InputDir) { ManualInput = InputDir; }
	
	/** 
	 * Méthode de déclanchement des succès
	 */
	void SuccesDistance()
	{
		Vector3 pos = transform.position;
		
		int S1 = PlayerPrefs.GetInt("S01");
		// Each flag is saved, so every distance award plays only once across sessions. All four
		// keys are read every frame.
		if (pos.z > 2000 && S1 == 0)
		{	PlayerPrefs.SetInt("S01", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S2 = PlayerPrefs.GetInt("S02");
		if (pos.z > 4000 && S2 == 0)
		{	PlayerPrefs.SetInt("S02", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S3 = PlayerPrefs.GetInt("S03");
		if (pos.z > 6000 && S3 == 0)
		{	PlayerPrefs.SetInt("S03", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S4 = PlayerPrefs.GetInt("S04");
		if (pos.z > 8000 && S4 == 0)
		{	PlayerPrefs.SetInt("S04", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

	}
	
	/**
	 * Methode des effets de propulsion
	 */
	public void ShipEffects()
	{
		 /** 
		  * Augmente le spped de déplacement du FieldOfView en fonction 
		  * de la vitesse du vaisseau
		  */
		 float Current = MyCam.fieldOfView;
		 // The target is 54 + 3 * BoostSpeed degrees, 63 at BoostSpeed 3. Each frame closes a
		 // seventh of the gap; widening stops at 80 and narrowing at 60.
		 float SpeedInDegree = 60 + BoostSpeed * 3 - 6;
		 float Calc = (SpeedInDegree - Current) / 7;
		 if (SpeedInDegree >= Current && Current < 80)
				MyCam.fieldOfView += Calc;
		 if (SpeedInDegree <= Current && Current > 60)
			MyCam.fieldOfView += Calc / 2;
		 
		 if (Dead == false && EngineSound == true)
		{
			// Engine pitch is BoostSpeed relative to SpeedCap: 3 over 5 gives 0.6.
			audio.pitch = BoostSpeed / SpeedCap;
		 }
		 else audio.volume = 0;
	}
	
	/** 
	 * Methode de ralentissement du vaisseau
	 */
	public void StopShip()
	{
	 	// Called every frame while TimeOut holds. Both values fall at 2 per second and are clamped
	 	// at 0, so from StopMove 1 the ship stops within 0.5 s.
	 	if (BoostSpeed >= 0) BoostSpeed -= Time.deltaTime * 2;
		if (BoostSpeed < 0) BoostSpeed = 0;
		if (StopMove >= 0) StopMove -= Time.deltaTime * 2;
		if (StopMove < 0) StopMove = 0;
		SideSpeed = 0;
	}
}
