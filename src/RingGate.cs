using UnityEngine;

public class RingGate : MonoBehaviour {

public GameObject Finish ;

/// <summary>
/// Counts one ring for the player and has the finish object show the new count.
/// </summary>
void OnTriggerEnter (Collider col)
{
    if(col.gameObject.tag == "Player")
    {
        EndMission.Gates ++;
        Finish.SendMessage("UpdateGates");
    }
}
}
