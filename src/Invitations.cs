/*
 * Shows at most one promotion object per scene start, chosen by a saved counter that steps from 0
 * to 5 across runs. Missing keys read as 0.
 */
using UnityEngine;

public class Invitations : MonoBehaviour
{
	public bool enable;
	public GameObject GP_Pub;
	public GameObject FB_Pub;
	public GameObject GP_Rate;
	public GameObject Store_Pub;
	public GameObject MenuHome;

	private int CD;
	
	void Start () 
	{
	
	if (enable) 
	{
	CD = PlayerPrefs.GetInt ("AdCD");
	
	int PUB = PlayerPrefs.GetInt("Purchase");
	
	if (CD==1 && PUB==0 && !SamsungApps_java.SamsungApps && Store_Pub!=null) 
		{
		Store_Pub.SetActive(true);
		}
	
	int GP = PlayerPrefs.GetInt("GP");
	
	if (CD==2 && GP==0 && !SamsungApps_java.SamsungApps && GP_Pub!=null) 
		{
		GP_Pub.SetActive(true);
		}
		
	int Rated = PlayerPrefs.GetInt("Rated",0);
	
	if (CD==3 && Rated==0 && !SamsungApps_java.SamsungApps && GP_Rate!=null) 
		{
		GP_Rate.SetActive(true);
		}
		
	int Like= PlayerPrefs.GetInt("Like",0);
	
	if (CD==5 && Like==0 && FB_Pub!=null) 
		{
		FB_Pub.SetActive(true);
		}
	
	// Example: a saved 5 may show FB_Pub, becomes 6 and is saved as 0, so the next run restarts
	// the cycle; values 0 and 4 show nothing.
	CD ++;
	
	PlayerPrefs.SetInt("AdCD",CD);
	
	if (CD>5) 
		{
		CD=0;
		PlayerPrefs.SetInt("AdCD",CD);
		}
	
	}
	}
	

}
