/*
 * On Start, shifts this object 8 units left or leaves it where it is.
 */
using UnityEngine;

[System.Serializable]
public class TrackSlowerRand : MonoBehaviour {

	Vector3 Pos;
	
	public void Start () {
	Pos = transform.position;
	// The integer overload gives only -1 or 0.
	float Rand = Random.Range(-1,1);
	Pos.x +=Rand*8;
	gameObject.transform.position = Pos;
	}
}
