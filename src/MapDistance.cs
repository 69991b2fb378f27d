/*
 * Picks this material's texture from ColorMap at start by comparing the object's z position with
 * the saved thresholds Cap1, Cap2 and Cap3, one texture per band.
 */
using UnityEngine;

public class MapDistance : MonoBehaviour
{
	
	public Texture2D[] ColorMap;
	
	private float Cap1;
	
	private float Cap2;
	
	private float Cap3;
	
	private Vector3 Pos;

	public virtual void  Start (){
		Cap1 = PlayerPrefs.GetFloat("Cap1");
		Cap2 = PlayerPrefs.GetFloat("Cap2");
		Cap3 = PlayerPrefs.GetFloat("Cap3");
		Pos = gameObject.transform.position;
		if (Pos.z < Cap1)			
			gameObject.renderer.material.mainTexture = ColorMap[0];
		if ((Pos.z >= Cap1) && (Pos.z < Cap2))
			gameObject.renderer.material.mainTexture = ColorMap[1];
		if ((Pos.z >= Cap2) && (Pos.z < Cap3))
			gameObject.renderer.material.mainTexture = ColorMap[2];
		// This test is strict, so with ascending caps a z exactly equal to Cap3 matches no band
		// and the material keeps its current texture.
		if (Pos.z > Cap3)
			gameObject.renderer.material.mainTexture = ColorMap[3];
	}
}
