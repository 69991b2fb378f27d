/*
 * Displays a saved integer distance with a metre suffix in this GUIText.
 */
using UnityEngine;

[System.Serializable]
public class ShowDistance : MonoBehaviour
{

	public virtual void  Start (){
		int LastDistance = PlayerPrefs.GetInt("RXT578");
		gameObject.guiText.text = string.Empty + LastDistance + " m";
	}


}
