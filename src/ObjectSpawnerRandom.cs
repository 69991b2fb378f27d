/*
 * Spawns a random prefab at up to 11 units sideways of this object, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ObjectSpawnerRandom : MonoBehaviour {

	public Transform [] ObjectToSpawn;
	public float NumberOfObject;
	int TrackNumber;
	Vector3 Pos;
	float Xrand;
	
	public void Start () {
		Pos = transform.position;

	// Integer overload, so the shift is a whole number from -11 to 10.
	Xrand = Random.Range(-11,11);
	Pos.x += Xrand;
	// Float overload, truncated to an int.
	TrackNumber = (int)Random.Range(0,NumberOfObject);

	Instantiate(ObjectToSpawn[TrackNumber],Pos,transform.rotation);
	Destroy(gameObject);
	}
}
