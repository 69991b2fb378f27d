/*
 * At startup, loads the configured level asynchronously when Load is set and Unity reports the
 * build as genuine. Otherwise it shows the GP object, puts a notice in Infos and disables its own
 * object.
 */
using UnityEngine;

public class LoadMenu : MonoBehaviour {

	public bool Load;
	public string Level;	
	public GUIText Infos;
	public GameObject GP;
	
	private string Language;
	private string Message;
	private bool Genuine;
	
	void Start () {
	
	Language = Application.systemLanguage.ToString();
	Genuine = Application.genuine;
	
	Debug.Log(Language);
	Language="Chinese";
	
	if (Language=="French") Message="Cette version est piratée,\n veuillez vous procurez une version originale sur \n Google Play!" ;
	if (Language=="Russian") Message="Эта версия является нарушением, \n  Вы получаете оригинальную \n  Google Play!" ;
	else Message="This version is cracked, \n please obtain an original version \n Google Play!" ;
	
	// Both conditions must hold, so clearing Load in the inspector also takes the notice path.
	if (Load && Genuine) Application.LoadLevelAsync(Level);
	else 
		{ GP.SetActive(true);
		Infos.text=Message;
		gameObject.SetActive(false);
		}
	}
	
}
