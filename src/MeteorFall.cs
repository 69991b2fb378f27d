/*
 * Plays one meteor strike at start. After a random wait of 0, 1 or 2 whole seconds it shows the
 * meteor and its marker with rewound animations, then spawns the explosion here and enables the
 * damage object for half a second.
 */
using UnityEngine;
using System.Collections;

public class MeteorFall : MonoBehaviour
{
public GameObject Meteor;
public GameObject MeteorDamage;
public Transform MeteorExplosion;
public GameObject MeteorShow;

IEnumerator Start () 
{
    int Rand = Random.Range(0,3);
    yield return new WaitForSeconds (Rand);

    MeteorShow.SetActive(true);
    Meteor.SetActive(true);
    Meteor.animation.Rewind();
    Meteor.animation.Play();
    MeteorShow.animation.Rewind();
    MeteorShow.animation.Play();

    yield return new WaitForSeconds (1);

    Instantiate (MeteorExplosion, transform.position,transform.rotation);
    Meteor.SetActive(false);
    MeteorDamage.SetActive(true);
    yield return new WaitForSeconds (.5f);
    MeteorDamage.SetActive(false);
}
}
