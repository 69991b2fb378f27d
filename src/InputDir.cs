/*
 * Turns touches held on two on-screen buttons into a steering value between -1 and 1, and each
 * frame, while Ship is set, sends the value by message to the controller, camera and ship objects.
 */
using UnityEngine;

[System.Serializable]
public class InputDir : MonoBehaviour
{
	public float Dir;
	public GUITexture LeftButton;
	public GUITexture RightButton;
	float Out = 0f;
	public GameObject Ship;
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (Ship != null) 
		{
			// Messages go out before this frame's touches are read, so receivers get last frame's
			// value.
			GameObject.Find ("Game_Controller").SendMessage ("GetInputDir", Out);
			GameObject.Find ("Game_Controller/MainCamera").SendMessage ("GetInputDir", Out);
			
			GameObject.Find ("Game_Controller/Ship").SendMessage ("GetInputDir", Out);
		}
		
		
		// デフォルトの入力システムを使用する
		for (int i = 0; i < Input.touches.Length; ++i) {
			if(Input.touches[i].phase == TouchPhase.Stationary  && LeftButton.HitTest(Input.touches[i].position)) 
			{
				// Each frame a touch rests on the button steps 0.3: from 0 it goes -0.3, -0.6,
				// -0.9, then clamps at -1.
				Out -= 0.3f;
				if(Out < -1) Out =-1; 
			}
			else if (Input.touches[i].phase == TouchPhase.Ended && LeftButton != null )
			{
					// Any touch ending anywhere on screen resets steering to zero.
					Out =0 ;
			}
			
			if (Input.touches [i].phase == TouchPhase.Stationary  && RightButton.HitTest (Input.touches[i].position) && Input.touches[i].phase != TouchPhase.Ended ) 
			{
				Out += 0.3f;
				if(Out > 1) Out = 1; 
			}
			else if (Input.touches[i].phase == TouchPhase.Ended && RightButton != null)
			{
				Out =0 ;
			}
		}
	}
}
