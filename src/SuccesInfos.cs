/*
 * Shows message images on this GUITexture. ShowMessage picks an image by number, shifted for a
 * French system language, and restarts a timer. Update falls back to MessInfos[0] once more than 3
 * seconds of scaled time have passed, and HideInfos does so at once.
 */
using UnityEngine;

[System.Serializable]
public class SuccesInfos : MonoBehaviour
{
	
	public Texture2D[] MessInfos;
	
	private float Timer;
	
	private int Image;
	
	private string Lang;

	public virtual void  Start (){
		string value = Application.systemLanguage.ToString();
		if (value == "French") {
			Lang = "Fr";
			Debug.Log("fr");
		} else {
			Lang = "Eng";
		}
	}

	public virtual void  Update (){
		Timer += Time.deltaTime;
		if (Timer > 3) 
			gameObject.guiTexture.texture = MessInfos[0];
	}

	public virtual void  ShowMessage ( int mess  ){
		Timer = 0;
		if (Lang == "Fr") {
			// French images sit 18 slots after the English ones, so message 2 shows MessInfos[20]
			// in French.
			Image = mess + 18;
		} else {
			Image = mess;
		}
		Debug.Log("Message :" + mess);
		gameObject.guiTexture.texture = MessInfos[Image];
	}

	public virtual void  HideInfos (){
		gameObject.guiTexture.texture = MessInfos[0];

	}
}
