/*
 * Applies the saved skin texture to the ship every frame. SetMap only saves the choice, and the
 * next Update shows it.
 */
using UnityEngine;

public class ShipSkinChange : MonoBehaviour {
	
	public Texture2D[] SkinTexture;
	public GameObject Ship;
	private int x;
	
	void Update () {
	
	x=PlayerPrefs.GetInt("Skin");
	
	Ship.renderer.material.mainTexture=SkinTexture[x];
	}
	
	void SetMap(int Map)
	{
	Debug.Log("Change Color");
	x=Map;
	PlayerPrefs.SetInt("Skin",x);
	PlayerPrefs.Save();
	}
	
}
