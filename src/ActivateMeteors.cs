/*
 * Turns on the assigned spawner object when anything enters this trigger.
 */
using UnityEngine;

public class ActivateMeteors : MonoBehaviour {

public GameObject Spawner ;

void OnTriggerEnter () 
{
    Spawner.SetActive(true);
}
}
