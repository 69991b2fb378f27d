/*
 * Achievement button. A stored state of 1 adds CashAmount to the saved Cash total once and sets
 * the state to 2, while a state of 0 opens the explanation panel unless the click falls on the
 * close cross.
 */
using UnityEngine;

public class Reward_Cash : MonoBehaviour {

public string SuccesName;
public int CashAmount;
public int Mess;
public int Infos;
public GameObject SuccesShow;
public GUITexture Cross;
private int SuccesState;
private int Cash;

void OnMouseDown()
{
    if(Input.GetMouseButtonDown(0))
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        // This local shadows the field. It is read again after a claim so that the later state-0
        // check cannot also fire on the same click.
        int SuccesState = PlayerPrefs.GetInt(SuccesName);

        // The ray must hit a collider tagged Button within 100 units.
        if (Physics.Raycast (ray, out hit, 100)) {

            if(hit.collider.gameObject.tag == "Button" && SuccesState !=2 && SuccesState ==1)
            {
                GameObject.Find("_SoundManager").SendMessage("SuccesSound");

                Cash = PlayerPrefs.GetInt("Cash");
                Cash+=CashAmount;
                PlayerPrefs.SetInt("Cash",Cash);
                GameObject.Find("Celebration/Messages").SendMessage("ShowMessage",Mess);
                PlayerPrefs.SetInt(SuccesName,2);
                GameObject.Find("FX_Aura").particleSystem.Emit(5);
                GameObject.Find("FX_Sparkle").particleSystem.Emit(40);
                SuccesState = PlayerPrefs.GetInt(SuccesName);
            }

            if(hit.collider.gameObject.tag == "Button" && SuccesState ==0)
            {
                if(!Cross.HitTest(Input.mousePosition))
                {
                    SuccesShow.SetActive(true);
                    SuccesShow.SendMessage("SuccesExplain",Infos);
                    SuccesShow.SendMessage("Reward",Infos);
                    GameObject.Find("_SoundManager").SendMessage("ButtonSound");
                }
            }
        }
    }
}
}
