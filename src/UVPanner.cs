/*
 * Scrolls the main texture's UV offset every frame and wraps each axis past 1.
 */
using UnityEngine;

[System.Serializable]
public class UVPanner : MonoBehaviour
{   
    public float OffsetX;
	public float OffsetY;
	float X;
	float Y;
public void Update () {
		// Each axis moves by a sixtieth per frame, so an OffsetX of 0.6 wraps after about 100
		// frames.
		X +=OffsetX/60 ;
		Y +=OffsetY/60 ;
		
		if(X>1)
		X = 0;		
		if(Y>1)
		Y =0;
		
		
		gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2(X,Y));
}	
}
