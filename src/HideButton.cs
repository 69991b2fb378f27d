/*
 * Deactivates the HideMenu object when this collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class HideButton : MonoBehaviour
{

	public GameObject HideMenu;

	public virtual void  OnMouseDown (){
		HideMenu.SetActive(false);
	}
}
