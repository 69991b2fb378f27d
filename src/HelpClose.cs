/*
 * Clicking this object hides the help panel: the hide animation plays first, then the panel is
 * deactivated half a second later.
 */
using UnityEngine;
using System.Collections;

public class HelpClose : MonoBehaviour
{	
	public GameObject  Panel;
	
	IEnumerator OnMouseDown () {
	
	Panel.animation.Play("HelpPanel_hide");
	yield return new WaitForSeconds (0.5f);
	
	Panel.SetActive(false);
	

	}
	
}
