/*
 * Level-select button that unlocks when the required mission has a nonzero stored cup count, shows
 * darker grey when locked, and loads its level on mouse release.
 */
using UnityEngine;

public class MissionButton : MonoBehaviour
{
private Color32 ColorActive = new Color (0.5f, 0.5f, 0.5f, 1);
private Color32 ColorInactive = new Color (0.25f, 0.25f, 0.25f, 1);
private bool MissionAvailable =false;


public string LevelToLoad ;
public string MissionRequired;

void Start () 
{
    int MissionState = PlayerPrefs.GetInt(MissionRequired);

    if(MissionState != 0)
    {
        MissionAvailable =true;
    }

    gameObject.guiTexture.color = ColorInactive;

    if(MissionAvailable == true)
    {
        gameObject.guiTexture.color = ColorActive;
    }

   
}

void OnMouseUp()
{
   if(MissionAvailable == true)
   {
       // Resets the time scale so the loaded level runs at normal speed even if this scene had
       // slowed or paused it.
       Time.timeScale = 1;
       GameObject.Find("_SoundManager").SendMessage("ButtonSound");
       Application.LoadLevel(LevelToLoad);
   }

}
}
