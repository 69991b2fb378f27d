/*
 * Shows Image[n] on this GUITexture, where n is the saved Xscore integer.
 */
using UnityEngine;

[System.Serializable]
public class ShowCashBonus : MonoBehaviour
{
	
	public Texture2D[] Image;
	
	private int i;

	public virtual void  Start (){
		i = PlayerPrefs.GetInt("Xscore");
		gameObject.guiTexture.texture = Image[i];

	}
}
