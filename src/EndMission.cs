/*
 * Grades a mission when the player enters this trigger. It marks the mission done, ends the game
 * through _GameManager, then for each enabled mode shows the win or loss screen and lights up to
 * three cups. The cup count is saved under the Mission key and only ever raised, and MissionButton
 * and MissionCup read that value. Awake resets the shared gate count and copies the mission name
 * and the Set flags into static fields for other scripts.
 */
using UnityEngine;

public class EndMission : MonoBehaviour {

public string Mission ;
public float [] TimeBonus;
public int [] GatesObjectives;
public GameObject [] Cups ;
public GameObject MissionWin ;
public GameObject MissionLoose ;
public bool TimeAttack ;
public bool GateMode ;
public bool SurvivalMode;
public int GateToPick;

/// <summary>
/// Static gate count, reset to 0 in each Awake; UpdateGates shows it.
/// </summary>
static public int Gates;
static public string MissionName;
public GUIText ShowGates;
static public bool EnablePoints;
static public bool EnableTime;
static public bool EnableBoost;
public bool SetPoints;
public bool SetTime;
public bool SetBoost;

void Awake()
{
    Gates = 0 ;

    EnablePoints = SetPoints;
    EnableTime = SetTime;
    EnableBoost= SetBoost;

    MissionName = Mission;
}

void OnTriggerEnter (Collider col) 
{

   if(col.gameObject.tag == "Player")
   {
        // Read once, before any write, so each later check compares with the stored best and the
        // highest cup reached wins. For example, a stored 1 with three cups earned ends at 3.
        int MissionState = PlayerPrefs.GetInt(Mission);

        // Set before EndGame is sent so GameManager.EndMenu sees the mission as finished and skips
        // its loss sound.
        GameManager.MissionDone = true;

        GameObject.Find("_GameManager").SendMessage("EndGame");

        if(TimeAttack == true)
        {
            MissionWin.SetActive (true);
            GameObject.Find("_SoundManager").SendMessage("WinSound");
            GameObject.Find("Game_Controller/MainCamera/FX_Sparkle").particleSystem.Emit(30);

            // The thresholds use indexes 0 to 2, so TimeBonus and Cups each need three entries.
            // Example: TimeBonus {10, 20, 30} with 25 s left lights cups 0 and 1.
            if(GameManager.TimeLeft >=TimeBonus[0] )
            {
                Cups[0].SetActive(true);
                if(MissionState <1)PlayerPrefs.SetInt (Mission,1);
            }

            if(GameManager.TimeLeft >=TimeBonus[1] )
            {
                Cups[1].SetActive(true);
                if(MissionState <2)PlayerPrefs.SetInt (Mission,2);
            }

            if(GameManager.TimeLeft >=TimeBonus[2] )
            {
                Cups[2].SetActive(true);
                if(MissionState <3)PlayerPrefs.SetInt (Mission,3);
            }
        }

        if(GateMode == true)
        {
            // Fewer gates than GateToPick is a loss with no cups.
            if(Gates >=GateToPick)
            {
                MissionWin.SetActive (true);
                GameObject.Find("_SoundManager").SendMessage("WinSound");
                GameObject.Find("Game_Controller/MainCamera/FX_Sparkle").particleSystem.Emit(30);

                if(Gates >=GatesObjectives[0] )
                {
                    Cups[0].SetActive(true);
                    if(MissionState <1)PlayerPrefs.SetInt (Mission,1);
                }

                if(Gates >=GatesObjectives[1] )
                {
                    Cups[1].SetActive(true);
                    if(MissionState <2)PlayerPrefs.SetInt (Mission,2);
                }

                if(Gates >=GatesObjectives[2] )
                {
                    Cups[2].SetActive(true);
                    if(MissionState <3)PlayerPrefs.SetInt (Mission,3);
                }

            }
            else
            {
                GameObject.Find("_SoundManager").SendMessage("LooseSound");
                MissionLoose.SetActive (true);

            }
        }

        if(SurvivalMode == true)
        {

            // A health of exactly 50 wins but lights no cup, since cup 0 needs more than 50; 76
            // gives two cups and 100 gives all three.
            if(ShipController.MaxHealth <50)
            {
                GameObject.Find("_SoundManager").SendMessage("LooseSound");
                MissionLoose.SetActive (true);
            }

           else
           {
                MissionWin.SetActive (true);
                GameObject.Find("_SoundManager").SendMessage("WinSound");
                GameObject.Find("Game_Controller/MainCamera/FX_Sparkle").particleSystem.Emit(30);

                if(ShipController.MaxHealth >50)
                {
                    Cups[0].SetActive(true);
                    if(MissionState <1)PlayerPrefs.SetInt (Mission,1);
                }
               
               
                if(ShipController.MaxHealth >75)
                {
                    Cups[1].SetActive(true);
                    if(MissionState <2)PlayerPrefs.SetInt (Mission,2);
                }

                if(ShipController.MaxHealth >99)
                {
                    Cups[2].SetActive(true);
                    if(MissionState <3)PlayerPrefs.SetInt (Mission,3);
                }
            }
        }

   }
}

/// <summary>
/// Refreshes the gate text from the static count.
/// </summary>
void UpdateGates()
{
    ShowGates.text = ""+Gates;
}
}
