/*
 * When an object tagged Player enters this trigger, tells _GameManager to run EndGame.
 */
using UnityEngine;

public class EndGameTrigger : MonoBehaviour {
    
void OnTriggerEnter (Collider col)
{
    if(col.gameObject.tag == "Player")
        GameObject.Find("_GameManager").SendMessage("EndGame");
}
}
