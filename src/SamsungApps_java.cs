/*
 * Holds a static flag that Start resets to false.
 */
using UnityEngine;

[System.Serializable]
public class SamsungApps_java : MonoBehaviour {


[System.NonSerialized]
public static bool SamsungApps;

public void Start () {
SamsungApps =false;
}


}
