/*
 * Replaces itself with a random prefab at its own position and rotation, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ObjectSpawner : MonoBehaviour {

	public Transform [] ObjectToSpawn;
	public float NumberOfObject;
	int TrackNumber;
	
	public void Start () {
		// Integer range, so indices run from 0 to NumberOfObject-1 after truncation.
		TrackNumber = Random.Range(0,(int)NumberOfObject);

		Instantiate(ObjectToSpawn[TrackNumber],transform.position,transform.rotation);
		Destroy(gameObject);
	}
}
