using UnityEngine;

/// <summary>
/// Slides this object back and forth along x, at a random speed picked once.
/// </summary>
[System.Serializable]
public class TrackSlowerAnim : MonoBehaviour {
	
	int x;
public int min;
public int max;
	
	public void Start () {
		
		// The integer Random.Range excludes max, so x runs from min to max-1.
		x = Random.Range(min,max);
		
		}
	
	public void Update () {
	//horizontal bouncing ping pong
	transform.position = new Vector3(Mathf.PingPong(Time.time * x, 12), transform.position.y, transform.position.z);
	}
}
