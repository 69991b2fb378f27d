using UnityEngine;
/// <summary>
/// Score-multiplier reward button, using the same 0/1/2 achievement states as the paint reward.
/// </summary>
[System.Serializable]

public class Reward_ScoreX : MonoBehaviour{
	
	public string SuccesName; // ex: S1,S2,S3
	public int ScoreX; // ex:10,20,30 
	
	public int Mess; // Envoi au messages -- gameObject.Find("Celebration/Messages").SendMessage("ShowMessage",Mess);
	public int Infos; // Envoi au panneau d'info -- gameObject.Find("CockpitStuff/MenuPanel/Info/InfoPanel").SendMessage("InfoSucces",Infos);
	
	public GameObject SuccesShow; // on affiche le cadre ou l'explication. ex GameObject.Find("Explain/ExplainPanel/Checkpoint").SetActive(true);
	public GUITexture Cross;
	private int SuccesState;
	private int Cash;
	
	public void OnMouseDown (){
	if(Input.GetMouseButtonDown(0)){
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var hit = new RaycastHit();
			var state = PlayerPrefs.GetInt(SuccesName);
			if(Physics.Raycast (ray, out hit,100)) {
				if(hit.collider.gameObject.tag == "Button"){
					if(state != 2){
						if(state == 1){
							GameObject.Find("_SoundManager").SendMessage("SuccesSound");
							var _Score = PlayerPrefs.GetInt("Xscore");
							// Xscore only ever rises: claiming a smaller multiplier after a larger
							// one keeps the larger, e.g. stored 30, ScoreX 20 stays 30.
							if(_Score < ScoreX){
								PlayerPrefs.SetInt("Xscore" , ScoreX);
								}
							GameObject.Find("Celebration/Messages").SendMessage("ShowMessage",Mess);
							GameObject.Find("FX_Aura").particleSystem.Emit(4);
							GameObject.Find("FX_Sparkle").particleSystem.Emit(40);
							// Marking the state 2 makes the claim one-shot; no PlayerPrefs.Save
							// follows here, so persistence waits for the next save.
							PlayerPrefs.SetInt(SuccesName , 2);
							// Re-reading gives 2, so the explanation block below does not also run
							// on this click.
							state = PlayerPrefs.GetInt(SuccesName);
						}
					}
				}
				if(hit.collider.gameObject.tag == "Button"){
					if(state == 0){
						// A click on the close cross is ignored so the panel is not reopened.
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
