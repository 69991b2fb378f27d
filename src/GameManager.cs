/*
 * Runs a race session. Awake applies the stored quality level and the start time, Start picks the
 * input device and sends it to the controller, camera and ship, and StartGame runs the countdown
 * that switches them on. Each frame Update tracks distance along z, counts the timer down and
 * drives the low-time alarm. Other objects reach it by message through AddPoints, AddTime, Death,
 * EndGame and GetHealth; Death and EndGame both go through EndMenu, which stops audio and shows
 * the revive, loss or restart screen. The static TimeLeft and MissionDone are shared with
 * EndMission.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

float frames = 0;
float fps=0;
float Enlapsed =0 ;
int Score;
bool TimerOn;
float Distance;
bool AlarmCount;
bool SwitchAlarm = true;
float Health;
float Best;
/// <summary>
/// Set when a milestone or best-distance message fires, and blocks further messages until Update
/// has counted LockFrames past 120 while the timer runs.
/// </summary>
bool Switch;
int LockFrames;
int Commands;
string Language;

/// <summary>
/// Seconds remaining; static so EndMission can grade time-attack finishes from it.
/// </summary>
static public float TimeLeft ;

bool DEV_CTRL;
string Device;

public bool Mission;

public bool DistanceGame ;
public bool TimeBasedGame;
public bool AutoStart;
public bool Extreme;
public float InitialTime;

public GUIText ShowTimeLeft;
public GUIText ShowDistance;
public GameObject ReviveScreen;
public GUITexture MessagePointsGUI;
public GUITexture MessageDistanceGUI;
public GUITexture MessageGUI;
public GameObject CountDown;
public GameObject HUDLoose;
public GUITexture Chrono;
public GameObject Restart;
public GameObject LooseMess;
public GameObject ExtremeHUD;

static public bool MissionDone ;

public AudioClip CountSound;
public AudioClip GoSound;
public AudioClip AddBonus;
public AudioClip MessageSound;
public AudioClip AlarmSound;
public AudioClip CapDistance;
public AudioClip LooseSound;

void Awake()
{
    Application.targetFrameRate = 60;

    // Stored quality 1, 2 and 3 map to levels 0, 1 and 2, and 0, the value when the key is unset,
    // also maps to 1; any other value leaves the current level.
    int QualityStatus = PlayerPrefs.GetInt("Quality");

    if(QualityStatus == 1)
        QualitySettings.SetQualityLevel (0);

    if(QualityStatus == 2)
        QualitySettings.SetQualityLevel (1);
            
    if(QualityStatus == 3)
        QualitySettings.SetQualityLevel (2);

    if(QualityStatus == 0)
        QualitySettings.SetQualityLevel (1);

    // Non-time-based games hide the clock and its text, though Update still writes the text each
    // frame.
    if(TimeBasedGame == false)
    {
        Chrono.enabled = false;
        ShowTimeLeft.enabled =false ;
    }

    TimeLeft = InitialTime;
}

void Start () 
{
   // Extreme runs overwrite the stored Cap1, Cap2 and Cap3 values with 0, 1000 and 2000 each time
   // the scene starts.
   if(Extreme == true)
   {
        PlayerPrefs.SetFloat("Cap1",0);
        PlayerPrefs.SetFloat("Cap2",1000);
        PlayerPrefs.SetFloat("Cap3",2000);
   }


   Commands = PlayerPrefs.GetInt("Commands");

   // Commands 1 selects tilt control and hides the turn buttons, and 2 selects touch and shows
   // them; any other value leaves Device null unless the DEV flag forces PC.
   if(Commands ==1)
   {
       Device ="Mobile";
       GameObject.Find("GUI/TurnHUD").SetActive(false);
   }

   if(Commands == 2 )
   {
       Device= "Touch";
       GameObject.Find("GUI/TurnHUD").SetActive(true);
   }
             
   Language = PlayerPrefs.GetString("Language");
   Best = PlayerPrefs.GetFloat("Best");

   DEV_CTRL = HighScoreManager.DEVCtrl;

   if(DEV_CTRL == true)
       Device= "PC";

   // The receivers choose their control scheme from this string; a handler such as ShipRoll.Device
   // reacts only to Mobile, PC or Touch.
   GameObject.Find("Game_Controller").SendMessage("Device",Device);
   GameObject.Find("Game_Controller/MainCamera").SendMessage("Device",Device);
   GameObject.Find("Game_Controller/Ship").SendMessage("Device",Device);

   int StartAfterRevive = PlayerPrefs.GetInt("Revive");
   int BonusStart = PlayerPrefs.GetInt("BonusStart");

   Debug.Log("Manager_BonusStart "+BonusStart);

   // Non-mission runs start at once after a revive or a bonus start; here, mission scenes start
   // only through AutoStart.
   if(Mission == false)
   {    
       if(StartAfterRevive==1)StartCoroutine(StartGame());
       if(BonusStart==1)StartCoroutine(StartGame());
   }

   if(AutoStart == true)StartCoroutine(StartGame());

}


void Update () 
{
    Vector3 VehiculePosition;

    VehiculePosition = GameObject.Find("Game_Controller").transform.position;
    // Distance is z rounded to whole metres, so the milestone checks need an exact match, such as
    // 1000 on some frame.
    Distance = Mathf.Round (VehiculePosition.z);

    // The lock counts only while the timer runs; at the 60 fps target, 121 frames is about two
    // seconds, enough for Distance to move past the milestone value.
    if(Switch == true && TimerOn == true)
    {
        LockFrames++;

        if(LockFrames>120)
        {
        Switch =false;
        LockFrames = 0;
        }
    }

    ProcessDistance();

    if(TimerOn == true)
    {
        TimeLeft -= Time.deltaTime;
        // EndGame turns TimerOn off through EndMenu, so this timeout block fires once.
        if(TimeLeft <=0)
        {
            audio.PlayOneShot(LooseSound);
            EndGame();
            if(LooseMess != null)LooseMess.SetActive(true);
        }
    }

    ShowTimeLeft.text = "" +Mathf.Round(TimeLeft);

    // Below 5 s and above 0 the alarm styling is on; AlarmCountDown runs every frame either way so
    // it can reset the text.
    if(TimeLeft <5 && TimeLeft >0)
    {
        AlarmCount =true;
        AlarmCountDown();
    }

    else
    {
        AlarmCount =false;
        AlarmCountDown();
    }
}

/// <summary>
/// Coroutine. For non-mission runs it applies any stored bonus seconds once and clears both bonus
/// keys, then plays three count beeps one second apart and a go sound before activating play.
/// </summary>
IEnumerator StartGame()
{

    if(Mission == false)
    {
        GameObject.Find("_BonusStart").SetActive(false);
        int BonusTime = PlayerPrefs.GetInt("BonusTime",0);
        // Example: InitialTime 60 with a stored BonusTime of 10 starts the clock at 70 s.
        TimeLeft += BonusTime;
        PlayerPrefs.SetInt("BonusTime",0);

        PlayerPrefs.SetInt("BonusStart",0);
    }


    if(HUDLoose != null) HUDLoose.SetActive(false);

    CountDown.SetActive(true);
    AlarmCount =true;
     
    audio.PlayOneShot(CountSound);
    yield return new WaitForSeconds(1);
    audio.PlayOneShot(CountSound);
    yield return new WaitForSeconds(1);
    audio.PlayOneShot(CountSound);
    yield return new WaitForSeconds(1);
    audio.PlayOneShot(GoSound);

    // Only time-based games start the timer; in others TimerOn stays false, so the timeout never
    // fires and ProcessDistance skips its milestone and best messages.
    if(TimeBasedGame== true)TimerOn = true;

    // Active 1 enables the controller, camera and ship; Death and EndGame send 0 to the camera,
    // and EndGame also to the ship.
    GameObject.Find("Game_Controller").SendMessage("Active",1);
    GameObject.Find("Game_Controller/MainCamera").SendMessage("Active",1);
    GameObject.Find("Game_Controller/Ship").SendMessage("Active",1);
    GameObject.Find("GUI/Skill01").guiTexture.enabled = true;

    // Background audio on this object starts one second after the go sound.
    yield return new WaitForSeconds(1);
    audio.Play();

}

/// <summary>
/// Adds the points and truncates the sum to int. The amounts 2, 5, 10 and 50 show message indexes
/// 5, 6, 7 and 0 with a sound; any other amount is added silently.
/// </summary>
void AddPoints(float points)
{
    Score =(int) (Score + points);

    if(points == 2)
    {
        MessagePointsGUI.SendMessage("ShowMessage",5);
        audio.PlayOneShot(MessageSound);
    }

    if(points == 5)
    {
        MessagePointsGUI.SendMessage("ShowMessage",6);
        audio.PlayOneShot(MessageSound);
    }

    if(points == 10)
    {
        MessagePointsGUI.SendMessage("ShowMessage",7); 
        audio.PlayOneShot(MessageSound);
    }

    if(points == 50)
    {
        MessagePointsGUI.SendMessage("ShowMessage",0); 
        audio.PlayOneShot(MessageSound);
    }

}

/// <summary>
/// Unlike EndGame, this disables the controller's collider and neither sets ShipController.TimeOut
/// nor reads MaxHealth, so SendInfos reports the last value received through GetHealth.
/// </summary>
void Death()
{
    GameObject.Find("Game_Controller").SendMessage("Death");
    GameObject.Find("Game_Controller").collider.enabled= false;
    GameObject.Find("Game_Controller/MainCamera").SendMessage("Active",0);
    GameObject.Find("Game_Controller").SendMessage("StopEngineSound");
    GameObject.Find("GUI/Skill01").guiTexture.enabled = false;

    EndMenu();

    audio.PlayOneShot(LooseSound);

    if(LooseMess != null) LooseMess.SetActive(true);
}


void EndGame ()
{
    ShipController.TimeOut = true ;
    // Health is captured before EndMenu, which may pass it to the loss HUD through SendInfos.
    Health = ShipController.MaxHealth;
    GameObject.Find("GUI/Skill01").guiTexture.enabled = false;
    GameObject.Find("Game_Controller/MainCamera").SendMessage("Active",0);
    GameObject.Find("Game_Controller/Ship").SendMessage("Active",0);
    GameObject.Find("Game_Controller").SendMessage("StopEngineSound");
    EndMenu();

}


/// <summary>
/// Shared end of Death and EndGame: stops this object's, the track's, the music's and the
/// controller's audio, stops the timer, then shows the screen that fits the mode.
/// </summary>
void EndMenu()
{
  audio.Stop();

  // Time-based races that end without a finished mission play the loss sound; MissionDone is false
  // until a mission finish sets it.
  if(TimeBasedGame == true && MissionDone == false) audio.PlayOneShot(LooseSound);

  TimerOn = false;

  if(GameObject.Find("Track_Node") != null) GameObject.Find("Track_Node").audio.Stop();

  GameObject.Find("_MusicManager").audio.Stop();
  GameObject.Find("Game_Controller").audio.Stop();

  if(Mission==false && ReviveScreen != null)
  {
        // Restartable defaults to 1 when unset, so the revive screen appears unless another value
        // was saved; otherwise the loss HUD gets the run's results.
        int RestartState = PlayerPrefs.GetInt("Restartable",1);

        if(RestartState == 1)
            ReviveScreen.SetActive(true);

        else
        {
            HUDLoose.SetActive(true);
            SendInfos();
        }
  }

  if(Mission ==true)
  {
         Restart.SetActive(true);
         Restart.animation.Play();
  }

  if(Extreme == true && ExtremeHUD != null) ExtremeHUD.SetActive(true);

}

/// <summary>
/// Passes distance, score and health to the loss HUD by message, activating the HUD first.
/// </summary>
void SendInfos()
{
    HUDLoose.SetActive(true);
    HUDLoose.SendMessage("ScoreScreen",Distance);
    HUDLoose.SendMessage("GetScore",Score);
    HUDLoose.SendMessage("GetHealth",Health);
}

/// <summary>
/// Adds seconds to the clock, plays the chrono animation and tints it grey. 8 s shows message 4, 5
/// s and 2 s both show message 3, and other amounts show none but still play the sound.
/// </summary>
void AddTime(float Sec)
{
    TimeLeft += Sec;
    Chrono.guiTexture.animation.Play();
    if(Sec==8)MessagePointsGUI.SendMessage("ShowMessage",4);
    if(Sec==5)MessagePointsGUI.SendMessage("ShowMessage",3);
    if(Sec==2)MessagePointsGUI.SendMessage("ShowMessage",3);
    audio.PlayOneShot(MessageSound);

    Chrono.guiTexture.color = Color.grey;
}

/// <summary>
/// SwitchAlarm makes the alarm audio start once when the alarm state is entered and re-arms once it
/// is left. When AlarmCount is true but the timer is stopped, the second block runs after the first
/// and restores the normal 80-size white text.
/// </summary>
void AlarmCountDown()
{
    if(AlarmCount == true)
    {
        ShowTimeLeft.fontSize = 120;
        ShowTimeLeft.material.color = Color.red;

        if(SwitchAlarm == true)
        {
            ShowTimeLeft.audio.Play();
            SwitchAlarm = false;
        }
    }

    if(AlarmCount == false || TimerOn == false)
    {
        ShowTimeLeft.fontSize = 80;
        ShowTimeLeft.material.color = Color.white;
        ShowTimeLeft.audio.Stop();
        if(SwitchAlarm == false)
        {
            ShowTimeLeft.audio.Stop();
            SwitchAlarm = true;
        }
    }
}

void GetHealth(float MaxHealth)
{
    Health = MaxHealth;
}


/// <summary>
/// For distance games it shows the metres and, while the timer runs, plays a milestone message
/// every 1000 m up to 20000, with the message index equal to the distance in thousands. Switch
/// allows one message per lock period.
/// </summary>
void ProcessDistance()
{
    if(DistanceGame)
    {
        ShowDistance.text = "" +Distance + " m";

        if(TimerOn)
        {
            if(Distance ==1000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",1);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==2000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",2);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==3000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",3);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==4000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",4);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==5000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",5);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==6000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",6);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==7000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",7);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==8000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",8);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==9000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",9);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==10000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",10);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==11000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",11);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==12000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",12);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==13000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",13);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==14000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",14);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==15000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",15);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==16000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",16);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==17000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",17);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==18000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",18);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==19000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",19);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }

            if(Distance ==20000 && Switch== false)
            {
                MessageDistanceGUI.SendMessage("ShowMessage",20);
                audio.PlayOneShot(CapDistance);
                Switch =true;
            }
        }

        // A Best of 0 means no saved record, so no message fires; the message index for the record
        // depends on Language.
        if(Distance == Best && Best !=0 && Switch== false && TimerOn==true)
        {
            Switch =true;
            if(Language == "French") MessageGUI.SendMessage("ShowMessage",5);
            else if(Language == "Chinese") MessageGUI.SendMessage("ShowMessage",10);
            else MessageGUI.SendMessage("ShowMessage",3);

            GameObject.Find("Game_Controller/MainCamera/FX_Sparkle").particleSystem.Emit(30);
            audio.PlayOneShot(CapDistance);
        }

    }
            
    else
        this.ShowDistance.enabled = false;
}
}
