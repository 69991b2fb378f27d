using UnityEngine;

[System.Serializable]
public class ScaleAnim : MonoBehaviour {

	public virtual void Update () {

		// Under 100, PingPong returns the frame time, so X is about 3.016 at 60 fps.
		transform.localScale = new Vector3 (Mathf.PingPong (Time.deltaTime, 100) + 3,
		                                   transform.localScale.y,
		                                   transform.localScale.z);
	}
	
	public virtual void Main () {
	
	}
}
