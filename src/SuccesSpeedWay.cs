using UnityEngine;
[System.Serializable]
public class SuccesSpeedWay : MonoBehaviour{

	private float S16;
	private Vector3 Pos;
	
	/// <summary>
	/// Reads PlayerPrefs and transform once, when the object starts.
	/// </summary>
	public void Start () {
	 S16 = PlayerPrefs.GetInt("S16");
	 Pos = transform.position;
	}

	public void OnTriggerExit (Collider col) {
	if(col.gameObject.tag == "Player"){
	// S16 is cached once, so later exits in the same session replay the celebration again.
	if(S16 != 1){
			PlayerPrefs.SetInt("S16", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
				}
				}
				}
}
