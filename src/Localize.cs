using UnityEngine;

/// <summary>
/// Localize.cs
/// Localisation des Messages vidéos
/// </summary>
public class Localize : MonoBehaviour 
{	public string Text_Fr;// Texte Français
	public string Text_Eng;// Texte Anglais
	public string Text_Russ;// Texte Russe
	public string Text_Chinese;// Texte Chinois
	
	public float FrOffset; // Ajustement de l'position pour la lange en Français
	public float EnOffset; // Ajustement de l'position pour la lange en Anglais
	public float RuOffset; // Ajustement de l'position pour la lange en Russe
	public float ChOffset; // Ajustement de l'position pour la lange en Chinois
	
	/// <summary>
	/// An empty, missing or unrecognised Language value falls back to the English text and offset.
	/// </summary>
	void Start () 
	{
		string Language = PlayerPrefs.GetString("Language");
		if (Language == "French"){
			gameObject.guiText.text = Text_Fr;
			// The offset is added once to the current height rather than replacing it. GUIText
			// positions are in viewport units, so 0.05 moves the text by a twentieth of the
			// screen.
			float posY = guiText.transform.position.y + FrOffset;
			Vector3 ajust = guiText.transform.position; ajust.y = posY;
			guiText.transform.position = ajust;
		}
		else if (Language == "Russian"){
			gameObject.guiText.text = Text_Russ;
			float posY = guiText.transform.position.y + RuOffset;
			Vector3 ajust = guiText.transform.position; ajust.y = posY;
			guiText.transform.position = ajust;
		}
		else if (Language == "Chinese"){
			gameObject.guiText.text = Text_Chinese;
			float posY = guiText.transform.position.y + ChOffset;
			Vector3 ajust = guiText.transform.position; ajust.y = posY;
			guiText.transform.position = ajust;
		}
		else {
			gameObject.guiText.text = Text_Eng;
			float posY = guiText.transform.position.y + EnOffset;
			Vector3 ajust = guiText.transform.position; ajust.y = posY;
			guiText.transform.position = ajust;
		}
	}
}
