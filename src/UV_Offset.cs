/*
 * Sets a fixed main texture offset once on Start, from OffsetX and OffsetY.
 */
using UnityEngine;


[System.Serializable]
public class UV_Offset : MonoBehaviour {

public float OffsetX;
public float OffsetY;

	
	public void Start () {
	gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2(OffsetX,OffsetY));	
	}	
}
