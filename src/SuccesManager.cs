/*
 * Each frame, shows this achievement's PlayerPrefs state on Succes: 0 takes the first colour, 1
 * plays its animation, 2 rewinds and stops it.
 */
using UnityEngine;
[System.Serializable]
public class SuccesManager : MonoBehaviour{

	public GameObject Succes;
	/// <summary>
	/// Needs at least two entries, as states 1 and 2 use index 1.
	/// </summary>
	public Color32[] SuccesColor;
	public Texture2D SuccesMap;
	public string SuccesName;
	public int Mess;
	private int SuccesState;
	private int Validate;
	
	public void Update () {
	Validate = PlayerPrefs.GetInt(SuccesName);
		if(Validate == 0){
		Succes.renderer.material.mainTexture = SuccesMap;
		Succes.renderer.material.color = SuccesColor[0];
		}
		if(Validate == 1){
			if(!animation.isPlaying){
			Succes.renderer.material.mainTexture = SuccesMap;
			Succes.renderer.material.color = SuccesColor[1];
			Succes.animation.Play();
				}
		}
		if(Validate == 2){
			Succes.renderer.material.mainTexture = SuccesMap;
			Succes.renderer.material.color = SuccesColor[1];
			Succes.animation.Rewind();
			Succes.animation.Stop();
		}
	}
}
