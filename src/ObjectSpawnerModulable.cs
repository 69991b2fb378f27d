/*
 * Picks a prefab group by this object's z against three distance thresholds from PlayerPrefs,
 * spawns one random member at its own pose, and then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ObjectSpawnerModulable : MonoBehaviour {

	public Transform [] ObjectToSpawn;

	float Cap1;
	float Cap2;
	float Cap3;
		
	int TrackNumber;
	
	public void Start () {
		// GetFloat returns 0 for a missing key, which empties the first band.
		Cap1 = PlayerPrefs.GetFloat("Cap1");
		Cap2 = PlayerPrefs.GetFloat("Cap2");
		Cap3 = PlayerPrefs.GetFloat("Cap3");
		
		var pos = transform.position;
		// With Cap1=100, Cap2=200 and Cap3=300, a z of 150 lands in the second band and spawns
		// index 3, 4 or 5.
		if(pos.z>=0 && pos.z<Cap1){
			TrackNumber = Random.Range(0,3);
			Instantiate(ObjectToSpawn[TrackNumber],transform.position,transform.rotation);
		}
		if(pos.z>=Cap1 && pos.z<Cap2){
			TrackNumber = Random.Range(3,6);
			Instantiate(ObjectToSpawn[TrackNumber],transform.position,transform.rotation);
		}
		if(pos.z>=Cap2 && pos.z<Cap3){
			TrackNumber = Random.Range(6,9);
			Instantiate(ObjectToSpawn[TrackNumber],transform.position,transform.rotation);
		}
		if(pos.z>=Cap3)
		{
			TrackNumber = Random.Range(9,12);
			Instantiate(ObjectToSpawn[TrackNumber],transform.position,transform.rotation);
		}
		// Runs even when z is negative and nothing was spawned.
		Destroy(gameObject);
	}
}
