using UnityEngine;

/// <summary>
/// LocalizeGUI.cs
/// Localisation des textures de la GUI
/// </summary>


public class LocalizeGUI : MonoBehaviour 
{	/**
	 * Déclare les images à remplacées
	 */
	public Texture2D GUI_Fr;
	public Texture2D GUI_Eng;
	public Texture2D GUI_Russ;
	public Texture2D GUI_Chinese;
	
	/// <summary>
	/// This uses the same Language key as Localize. Any value other than French, Chinese or
	/// Russian, including a missing key, shows the English texture.
	/// </summary>
	void Start () {
		/**
		 * Compare la langue choisie et charge les images
		 * correspondantes
		 */
		string Language = PlayerPrefs.GetString("Language");
		if (Language == "French") gameObject.guiTexture.texture = GUI_Fr;
		else if (Language == "Chinese") gameObject.guiTexture.texture = GUI_Chinese;
		else if (Language == "Russian") gameObject.guiTexture.texture = GUI_Russ;
		else gameObject.guiTexture.texture = GUI_Eng;
	}
}
