/*
 * Shows the badge texture for MissionName's stored cup count, which is used as the index into bg.
 */
using UnityEngine;

public class MissionCup : MonoBehaviour {
    
public Texture2D [] bg;
public string MissionName;
private int Cup;

void Start () 
{
    Cup = PlayerPrefs.GetInt(MissionName);

    gameObject.guiTexture.texture = bg[Cup] ;
}
}
