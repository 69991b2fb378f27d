/*
 * Runs the end-of-run score screen. The game first passes in points and health with GetScore and
 * GetHealth, then starts ScoreScreen as a coroutine with the run's distance. ScoreScreen reveals
 * the three raw values one after another, and ScoreCompute then derives weighted scores and starts
 * ShowScore. ShowScore reveals those scores, updates saved cash, record and cumulative distance in
 * PlayerPrefs, picks a rating texture by total and language, and shows the buttons and possibly an
 * online panel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraScript : MonoBehaviour {

	/// <summary>
	/// Multiplier for Score in ScoreCompute. Start overwrites it from the saved "Xscore" pref, and
	/// PlayerPrefs.GetInt returns 0 when that key is absent.
	/// </summary>
	public int Xscore = 1;

	public GUIText ShowDistance;
	public GUIText ShowPoints;
	public GUIText ShowDamage;
	public GUIText ShowDistanceScore;
	public GUIText ShowPointScore;
	public GUIText ShowDamageScore;
	public GUIText ShowTotal;

	public GameObject ScorePanel;
	public GUITexture Note;
	public Texture2D [] TextureNote;

	float Score;
	float Health;
	public float Distance;
	float DistanceScore;
	float PointScore;
	float DamageScore;
	float Total;
	float HighScore;

	/// <summary>
	/// Seconds between successive reveals in both coroutines.
	/// </summary>
	public float TimeOffset;

	public GameObject Buttons;

	public GameObject LogScreen;
	public GameObject ShowNet;

    public AudioClip ScoreSound;
    public AudioClip TotalSound;
    public AudioClip EndSound;

	public string Language;
	
	// Use this for initialization
	public virtual void Start () {

		// A Language other than "French" or "Chinese" selects the default textures in ShowScore.
		Language = PlayerPrefs.GetString ("Language");

		Xscore = PlayerPrefs.GetInt("Xscore");

	}
	

	/// <summary>
	/// Must be called before ScoreScreen, which reads Score when it fills ShowPoints.
	/// </summary>
	public virtual void GetScore (float ScoreValue) {
		
		Score = ScoreValue;
		
	}

	/// <summary>
	/// Like GetScore, this must run before ScoreScreen reads Health.
	/// </summary>
	public virtual void GetHealth (float HealthValue) {
		
		Health = HealthValue;
		
	}

	/// <summary>
	/// Started with StartCoroutine. Dist is also kept in Distance, which ScoreCompute and ShowScore
	/// read after this coroutine ends.
	/// </summary>
	public virtual IEnumerator ScoreScreen (float Dist) {

		ShowDistance.enabled = true;

		ShowDistance.text = string.Empty + Dist;

		Distance = Dist;

		ShowDistance.animation.Play();

		audio.PlayOneShot(ScoreSound);

		yield return new WaitForSeconds(TimeOffset);

		ShowPoints.enabled = true;

		ShowPoints.text = string.Empty + Score;

		ShowPoints.animation.Play();


		audio.PlayOneShot(ScoreSound);

		yield return new WaitForSeconds(TimeOffset);

		ShowDamage.enabled = true;

		ShowDamage.text = string.Empty + Health;

		ShowDamage.animation.Play();


		audio.PlayOneShot(ScoreSound);

		yield return new WaitForSeconds(TimeOffset);

		// Reached only after all three waits, so the computed scores follow the damage value by
		// TimeOffset seconds.
		ScoreCompute ();

	}

	public virtual void ScoreCompute () {

		// Example: Distance 1234, Score 50, Xscore 2 and Health 30 give 123 + 100 + 60 = 283.
		DistanceScore = Mathf.Round (Distance / 10);

		PointScore = Score * Xscore;

		DamageScore = Health * 2;

		Total = DistanceScore + PointScore + DamageScore;

		StartCoroutine (ShowScore());

	}

	public virtual IEnumerator ShowScore () {

		ShowDistanceScore.enabled = true;

		ShowDistanceScore.text = string.Empty + DistanceScore;

		ShowDistanceScore.animation.Play();

		audio.PlayOneShot(ScoreSound);

		// Computed values are tinted cyan and the total yellow.
		ShowDistanceScore.material.color = Color.cyan;

		yield return new WaitForSeconds(TimeOffset);

		ShowPointScore.enabled = true;

		ShowPointScore.text = string.Empty + PointScore;

		ShowPointScore.animation.Play();
		
		audio.PlayOneShot(ScoreSound);
		
		ShowPointScore.material.color = Color.cyan;

		yield return new WaitForSeconds(TimeOffset);

		ShowDamageScore.enabled = true;

		ShowDamageScore.text = string.Empty + DamageScore;

		ShowDamageScore.animation.Play();

		audio.PlayOneShot(ScoreSound);

		ShowDamageScore.material.color = Color.cyan;

		yield return new WaitForSeconds(TimeOffset);

		ShowTotal.enabled = true;

		ShowTotal.text = string.Empty + Total;

		ShowTotal.animation.Play();
		
		audio.PlayOneShot(TotalSound);

		ShowTotal.material.color = Color.yellow;


		// Best is read before it may be overwritten below, so the later comparison is against the
		// previous record.
		float Best = PlayerPrefs.GetFloat("Best");

		int CashCount = PlayerPrefs.GetInt("Cash");

		// The float sum is truncated to int, so any fraction of Total is dropped from the cash
		// balance.
		CashCount = (int)(CashCount + Total);

		PlayerPrefs.SetInt("Cash", CashCount);

		// Each threshold flag is set to 1 the first time Total passes it, so its celebration plays
		// only once ever. Several thresholds can fire in the same run.
		int S12 = PlayerPrefs.GetInt("S12");

		if(Total > 500 && S12 == 0){
            PlayerPrefs.SetInt("S12", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		int S13 = PlayerPrefs.GetInt("S13");
		
		if(Total > 1500 && S13 == 0){
            PlayerPrefs.SetInt("S13", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		int S14 = PlayerPrefs.GetInt("S14");
		
		if(Total > 2500 && S14 == 0){
            PlayerPrefs.SetInt("S14", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		int S15 = PlayerPrefs.GetInt("S15");
		
		if(Total > 4000 && S15 == 0){
            PlayerPrefs.SetInt("S15", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		// Distance is stored here truncated to int.
		PlayerPrefs.SetInt("RXT578", (int)Distance);

		PlayerPrefs.Save ();


		// Cumulative distance over all runs. Its four thresholds work like the Total ones above.
		float TotalDistance = PlayerPrefs.GetFloat("TotalDistance");

		TotalDistance = TotalDistance + Distance;

		PlayerPrefs.SetFloat ("TotalDistance", TotalDistance);

		PlayerPrefs.Save ();

		int S05 = PlayerPrefs.GetInt("S05");

		if(TotalDistance > 10000 && S05 == 0){
            PlayerPrefs.SetInt("S05", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		int S06 = PlayerPrefs.GetInt("S06");
		
		if(TotalDistance > 20000 && S06 == 0){
            PlayerPrefs.SetInt("S06", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		int S07 = PlayerPrefs.GetInt("S07");
		
		if(TotalDistance > 50000 && S07 == 0){
            PlayerPrefs.SetInt("S07", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

		int S08 = PlayerPrefs.GetInt("S08");
		
		if(TotalDistance > 100000 && S08 == 0){
            PlayerPrefs.SetInt("S08", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}

	

		yield return new WaitForSeconds(1);

		audio.PlayOneShot(EndSound);

		// Exactly one band matches any Total: below 500, 500 to under 1500, 1500 to under 3000, or
		// 3000 and above. Each band then picks a texture by Language.
		int ScoreCap1 = 500;
		int ScoreCap2 = 1500;
		int ScoreCap3 = 3000;


		Note.enabled = true;

		if(Total < ScoreCap1) {
            if (Language == "French") Note.guiTexture.texture = TextureNote[4];
            else if (Language == "Chinese") Note.guiTexture.texture = TextureNote[10];
            else Note.guiTexture.texture = TextureNote[0];
        }

		if(Total >= ScoreCap1 && Total <  ScoreCap2) {
            if (Language == "French") Note.guiTexture.texture = TextureNote[5];
            else if (Language == "Chinese") Note.guiTexture.texture = TextureNote[11];
            else Note.guiTexture.texture = TextureNote[1];
        }

		if(Total >= ScoreCap2 && Total <  ScoreCap3) {
            if (Language == "French") Note.guiTexture.texture = TextureNote[8];
            else if (Language == "Chinese") Note.guiTexture.texture = TextureNote[12];
            else Note.guiTexture.texture = TextureNote[8];
        }

		if(Total >= ScoreCap3) {
            if (Language == "French") Note.guiTexture.texture = TextureNote[6];
            else if (Language == "Chinese") Note.guiTexture.texture = TextureNote[13];
            else Note.guiTexture.texture = TextureNote[2];
        }

		Note.animation.Play();

		yield return new WaitForSeconds(1);


		// A new record replaces the rating texture after one second. Rewind makes the Note
		// animation restart from its beginning.
		if(Distance <= Best){
		} else {

            if (Language == "French") Note.guiTexture.texture = TextureNote[7];
            else if (Language == "Chinese") Note.guiTexture.texture = TextureNote[9];
            else Note.guiTexture.texture = TextureNote[3];

			Note.animation.Rewind();
			
			Note.animation.Play();
			
            PlayerPrefs.SetFloat("Best",Distance);
		}


		// Saved for every run, whether or not it set a record.
		PlayerPrefs.SetFloat("DeathPoint", Distance);

		Buttons.SetActive(true);

		Buttons.animation.Play();

		PlayerPrefs.SetInt("Restartable", 1);

		PlayerPrefs.SetInt("Revive", 0);


		int GP = PlayerPrefs.GetInt("GP");

		// The enum name is compared as a string, and "NotReachable" means no network is available.
		string CanConnect = Application.internetReachability.ToString();


		// With GP equal to 1, a reachable network shows ScorePanel and an unreachable one shows
		// ShowNet and LogScreen. Any other GP value shows neither.
		if(GP == 1 && CanConnect != "NotReachable"){
			ScorePanel.SetActive(true);
			ScorePanel.animation.Play();
		}

		if(GP == 1 && CanConnect == "NotReachable"){
			ShowNet.SetActive(true);
			ShowNet.animation.Play();
			LogScreen.SetActive(true);
		}

		
	}
}
