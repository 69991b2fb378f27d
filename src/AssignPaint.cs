/*
 * Shows this object's texture from Icon by a saved integer under the SuccesName key: a value of 2
 * picks Icon[1], and any other value, including an unset key read as 0, picks Icon[0]. A left
 * click on it plays the button sound and sends Map to Ship's SetMap receiver.
 */
using UnityEngine;

public class AssignPaint : MonoBehaviour
{
	
	public GameObject Ship;
	
	public Texture2D[] Icon;
	
	public string SuccesName;

	public int Map;

	public bool Startup;
	
	private int Ok;

	public AssignPaint (){
		Startup = true;
	}

	public virtual void  Start (){
		Ok = PlayerPrefs.GetInt(SuccesName);
		if (Ok == 2) {
			gameObject.renderer.material.mainTexture = Icon[1];
			Startup = true;
		} else {
			gameObject.renderer.material.mainTexture = Icon[0];
		}
	}

	public virtual void  OnMouseDown (){
		if (Input.GetMouseButtonDown(0)) {
			 Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			
			//Si je touche un objet possèdant un collider
			if (Physics.Raycast(ray, out hit, 100)) {
				
				//Si c'est un bouton et que je peux cliquer
				if ((hit.collider.gameObject.tag == "Button") && (Startup)) {
					
					GameObject _SoundManager = GameObject.Find("_SoundManager");
					_SoundManager.SendMessage("ButtonSound");
					Ship.SendMessage("SetMap", Map);
					
				}
			}
		}
	}


}
