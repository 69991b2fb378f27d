/*
 * Main-menu controller. On Awake it picks which menu panel to show, applies the saved quality
 * level and records platform flags in static fields. On Start it seeds default prefs, shows the
 * saved best distance in the system language and starts the music. Each frame, Update rereads Cash
 * from PlayerPrefs and, through SetSucces, unlocks two one-time cash awards, caching their flags
 * in S16 and S17 so each fires once.
 */
using UnityEngine;

[System.Serializable]
public class HighScoreManager : MonoBehaviour {
    
    public GUIText HighScoreShow;
    public GUIText CashShow;
	
    public GameObject MenuHome;
    public GameObject MenuMission;

    private int Cash;
    private int S16;
    private int S17;
	private int Commands;
    static public int ActiveMenu;
	
	public bool isFree;
	static public bool FreeVersion;
	
	private string Language;
	static public bool DEVCtrl;
    
    public virtual void Awake() {
		// Only a true value is copied, so once FreeVersion is set, a later instance with isFree
		// false leaves it true.
		if(isFree) FreeVersion = isFree;
	
        if (ActiveMenu == 0)
            MenuHome.SetActive(true);

        if (ActiveMenu == 1)
            MenuMission.SetActive(true);
		
		Language = Application.systemLanguage.ToString ();
		PlayerPrefs.SetString("Language", Language);
			
		Application.targetFrameRate = 60;
			
			// Stored values 1, 2 and 3 map to quality levels 0, 1 and 2. The value 0, which GetInt
			// returns for an unset key, falls back to level 1.
			var Qlevel = PlayerPrefs.GetInt("Quality");
		
			if(Qlevel == 1) QualitySettings.SetQualityLevel(0, true);
			if(Qlevel == 2) QualitySettings.SetQualityLevel(1, true);
			if(Qlevel == 3) QualitySettings.SetQualityLevel(2, true);
			if(Qlevel == 0) QualitySettings.SetQualityLevel(1, true);
			
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) DEVCtrl = true;
    }

	public virtual void Start() {
		Commands = PlayerPrefs.GetInt("Commands");
		if(Commands == 0) PlayerPrefs.SetInt("Commands", 1);
			
			
		PlayerPrefs.SetFloat("Cap1", 2500);
		PlayerPrefs.SetFloat("Cap2", 5000);
		PlayerPrefs.SetFloat("Cap3", 7500);
		
		var Xscore = PlayerPrefs.GetInt("Xscore");
		if(Xscore == 0) PlayerPrefs.SetInt("Xscore", 1);
		
		float savedhighscore = PlayerPrefs.GetFloat("Best");
		if(Language == "French") HighScoreShow.text = "Record " + savedhighscore.ToString() + " m";
		else if(Language == "Russian") HighScoreShow.text = "запись " + savedhighscore.ToString() + " m";
		else if(Language == "Chinese") HighScoreShow.text = "记录 " + savedhighscore.ToString() + " m";
		else HighScoreShow.text = "Record " + savedhighscore.ToString() + " m";
		
		S16 = PlayerPrefs.GetInt("S16");
        S17 = PlayerPrefs.GetInt("S17");
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameObject.Find("Music").audio.Play();
	}
	
	public virtual void Update() {
			 Cash = PlayerPrefs.GetInt("Cash");
	        if (Cash >= 25000 && S16 == 0)
				SetSucces();
	        if (Cash >= 50000 && S17 == 0)
				SetSucces();
	}

	public virtual void SetSucces() {
		
		// Example: with Cash 30000 and S16 at 0, this sets S16 and plays the animation once.
		// Rereading S16 into the field stops Update from calling again next frame, while S17 waits
		// for 50000.
		if (Cash >= 25000 && S16 == 0) {
 			PlayerPrefs.SetInt("S16", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
			S16 = PlayerPrefs.GetInt("S16");
		}
		if (Cash >= 50000 && S17 == 0) {
			PlayerPrefs.SetInt("S17", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
			S17 = PlayerPrefs.GetInt("S17");
		}
	}
}
