/*
 * Shows Messages[MessNum]. Disabling and rewinding first makes the animation restart even if it is
 * mid-play.
 */
using UnityEngine;

[System.Serializable]
public class ScreenMessages : MonoBehaviour {

	public Texture2D [] Messages;
	public GUITexture Display;
	
	public virtual void ShowMessage (int MessNum) {

		Display.enabled = false;

		Display.animation.Rewind();

		Display.enabled = true;

		Display.texture = Messages[MessNum];

		Display.animation.Play();
	}
}
