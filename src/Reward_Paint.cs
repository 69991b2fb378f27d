using UnityEngine;

/// <summary>
/// Reward button for a paint: achievement state in PlayerPrefs is 0 = locked, 1 = earned but
/// unclaimed, 2 = claimed. Clicking an earned button claims it once.
/// </summary>
[System.Serializable]
	public class Reward_Paint : MonoBehaviour{
	
	public string SuccesName; // ex: S1,S2,S3
	public string Paint; // ex:B1,B1
	
	public int Mess; // Envoi au messages -- gameObject.Find("Celebration/Messages").SendMessage("ShowMessage",Mess);
	public int Infos; // Envoi au panneau d'info -- gameObject.Find("CockpitStuff/MenuPanel/Info/InfoPanel").SendMessage("InfoSucces",Infos);
	
	public GameObject SuccesShow; // on affiche le cadre ou l'explication. ex GameObject.Find("Explain/ExplainPanel/Checkpoint").SetActive(true);

	private int SuccesState;
	private int Cash;
	public GUITexture Cross;
	
	public void OnMouseDown (){
		if(Input.GetMouseButtonDown(0)){
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var hit = new RaycastHit();
			var state = PlayerPrefs.GetInt(SuccesName);
			// Only hits within 100 units count; a miss does nothing, even if the state is 1.
			if(Physics.Raycast (ray, out hit,100)) {
				if(hit.collider.gameObject.tag == "Button"){
					if(state != 2){
						if(state == 1){
							GameObject.Find("_SoundManager").SendMessage("SuccesSound");
							PlayerPrefs.SetInt(Paint , 1);
							GameObject.Find("Celebration/Messages").SendMessage("ShowMessage",Mess);
							// Setting 2 before saving makes the claim one-shot; later clicks skip
							// this block.
							PlayerPrefs.SetInt(SuccesName , 2);
							GameObject.Find("FX_Aura").particleSystem.Emit(5);
							GameObject.Find("FX_Sparkle").particleSystem.Emit(40);
							// Re-reading the state (now 2) keeps the explanation block below from
							// also firing on the claiming click.
							state = PlayerPrefs.GetInt(SuccesName);
							PlayerPrefs.Save();
						}
					}
				}
				if(hit.collider.gameObject.tag == "Button"){
					// Only a locked achievement opens the explanation panel.
					if(state == 0){
						// A click on the close cross is left alone so the panel is not reopened
						// while being closed.
						if(!Cross.HitTest(Input.mousePosition)){ //s'il ne touche pas la Cross , donc il y a du le code 
							SuccesShow.SetActive(true); // on affiche le cadre de l'explication
							SuccesShow.SendMessage("SuccesExplain",Infos); // on envoi le script à l'explication
							SuccesShow.SendMessage("Reward",Infos);	// on donne l'info au panneau
							GameObject.Find("_SoundManager").SendMessage("ButtonSound");
						}
					}
				}
			}
		}
	}
}
