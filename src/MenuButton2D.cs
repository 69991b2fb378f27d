using UnityEngine;

[System.Serializable]
public class MenuButton2D : MonoBehaviour {
		
	public Texture2D Normal; //Normal look of button
	public Texture2D RollOver; //Rollover look of button
	public string LevelToLoad; // Loading strings (Need to be added to build settings (ctrl+shift+b))
	public AudioClip Sound; //Click sound


	public virtual void OnMouseDown() {
		//Load level on click with no loading screen
		Application.LoadLevel(LevelToLoad);
		// Plays Sound through this object's AudioSource, so one must be attached.
		audio.PlayOneShot(Sound);

	}
}
