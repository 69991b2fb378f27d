/*
 * Enables the label for each selected mode: ring, chrono and survive map to Texte entries 0, 1 and
 * 2.
 */
using UnityEngine;

public class MissionModeShow : MonoBehaviour {
    
public bool RingMode;
public bool ChronoMode ;
public bool SurviveMode ;
public GameObject [] Texte;

void Start () 
{
    if(RingMode == true)
        Texte[0].SetActive(true);

    if(ChronoMode == true)
        Texte[1].SetActive(true);

    if(SurviveMode == true)
        Texte[2].SetActive(true);
}
}
