/*
 * Tints this object's material once, at start, by comparing its z position with three saved
 * thresholds, Cap1 to Cap3: green below Cap1, orange up to Cap2, red up to Cap3, purple from Cap3
 * on.
 */
using UnityEngine;

public class ColorByDistance : MonoBehaviour
{
	
	private Color32 GreenColor;
	
	private Color32 OrangeColor;
	
	private Color32 RedColor;
		
	private Color32 BlackColor;

	private float Cap1;
	
	private float Cap2;
	
	private float Cap3;
	
	private Vector3 Pos;

	public ColorByDistance (){
		GreenColor = new Color(0.2f, 1.0f, 0, 0.75f);
		OrangeColor = new Color (1.0f, 1.0f, 0, 0.75f);
		RedColor = new Color(1.0f, 0.1f, 0, 0.75f);
		BlackColor = new Color(0.3f, 0, 0.5f, 0.75f);
	}
	
	public virtual void  Start (){
		Cap1 = PlayerPrefs.GetFloat("Cap1");
		Cap2 = PlayerPrefs.GetFloat("Cap2");
		Cap3 = PlayerPrefs.GetFloat("Cap3");
		Pos = gameObject.transform.position;
		// The four tests are independent, so if the caps are not ascending the last match wins;
		// with all keys unset (all 0), z = 5 ends on BlackColor and z = -1 on GreenColor.
		if (Pos.z < Cap1)			
			gameObject.renderer.material.color = GreenColor;
		if ((Pos.z >= Cap1) && (Pos.z < Cap2))
			gameObject.renderer.material.color = OrangeColor;
		if ((Pos.z >= Cap2) && (Pos.z < Cap3))
			gameObject.renderer.material.color = RedColor;
		if (Pos.z >= Cap3)
			gameObject.renderer.material.color = BlackColor;
	}
}
