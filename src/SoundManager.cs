using UnityEngine;

/// <summary>
/// SoundManager.cs
/// Joue les sons que les autres scripts demandent à l'objet "_SoundManager"
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour 
{	public AudioClip ButtonClip;		// Son des boutons
	public AudioClip TurboClip;			// Son du turbo et du saut
	public AudioClip WinClip;			// Son de mission réussie
	public AudioClip LooseClip;			// Son de mission perdue
	public AudioClip SuccesClip;		// Son de récompense
	public AudioClip SlowMotionClip;	// Son du ralenti
	public AudioClip HitClip;			// Son des chocs
	public AudioClip SlowClip;			// Son du ralentissement
	public AudioClip RepareClip;		// Son de réparation
	public AudioClip ElectricClip;		// Son d'électrocution
	public AudioClip BoostClip;			// Son du SpeedWay

	/**
	 * Methodes qui sont appelés dans les autres scripts
	 */
	void ButtonSound() {audio.PlayOneShot(ButtonClip);}
	void TurboSound() {audio.PlayOneShot(TurboClip);}
	void WinSound() {audio.PlayOneShot(WinClip);}
	void LooseSound() {audio.PlayOneShot(LooseClip);}
	void SuccesSound() {audio.PlayOneShot(SuccesClip);}
	void SlowMotionSound() {audio.PlayOneShot(SlowMotionClip);}
	void HitSound() {audio.PlayOneShot(HitClip);}
	void SlowSound() {audio.PlayOneShot(SlowClip);}
	void RepareSound() {audio.PlayOneShot(RepareClip);}
	void ElectricSound() {audio.PlayOneShot(ElectricClip);}
	void BoostSound() {audio.PlayOneShot(BoostClip);}
}
