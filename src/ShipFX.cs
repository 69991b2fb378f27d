/*
 * Every frame, sets engine, speed-line and damage particle output from ShipController's static
 * BoostSpeed and MaxHealth; fxExplosion answers the "fxExplosion" message that
 * ShipController.Death sends to its own object.
 */
using UnityEngine;

/// <summary>
/// ShipFX.cs
/// Script des effets de propulsion et de dégat
/// </summary> 
public class ShipFX : MonoBehaviour 
{	public GameObject[] fxEngine;
	public GameObject[] fxSpeed;
	public GameObject Smoke;
	public GameObject Flames;
	public Transform FX_Explosion;
	
	private float fxPower;
	private float speedFactor;
	
	void Update () 
	{
		fxEngineModulate();
		fxDamage();
		FXSpeed();
	}

	//Effect de propulsion
	public void fxEngineModulate()
	{
		fxPower = ShipController.BoostSpeed + 5;
		
		// Only the first three entries of each array are used, so each needs at least three.
		for (int i = 0; i < 3; i++)
		{
			fxEngine[i].particleSystem.emissionRate = fxPower;
		}
		for (int i = 0; i < 3; i++)
		{
			fxEngine[i].particleSystem.startSpeed = fxPower /6;
		}	
	}
	
	public void FXSpeed()
	{
		// At base BoostSpeed 3 this gives 0, so speed lines appear only above base; BoostSpeed 7
		// gives 16.
		speedFactor = (ShipController.BoostSpeed-3) * 4;
		
		for (int i = 0; i < 3; i++)
		{
			fxSpeed[i].particleSystem.emissionRate = speedFactor;
		}
	}
	
	//Effets de dégats
	public void fxDamage()
	{
		// Integer division: health 51–100 emits 0 particles per frame, 1–50 emits 1, 0 emits 2.
		int FXSeverity = (100 - ShipController.MaxHealth) / 50;
		Flames.particleSystem.Emit(FXSeverity); 
		Smoke.particleSystem.Emit(FXSeverity); 
	}
	
	//Effet d'explosion
	public void fxExplosion()
	{
		Vector3 NewPos;
		NewPos = transform.gameObject.transform.position;
		NewPos.y = 1;
		Instantiate(FX_Explosion, NewPos, Quaternion.identity);
	}	
}
