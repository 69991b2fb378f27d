using UnityEngine;

[System.Serializable]
public class ScaleAnim : MonoBehaviour {

	public virtual void Update () {

		// X grows from 3 with the time since the start, up to 103, then shrinks back.
		transform.localScale = new Vector3 (Mathf.PingPong (Time.time, 100) + 3,
		                                   transform.localScale.y,
		                                   transform.localScale.z);
	}
}
