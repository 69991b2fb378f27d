/*
 * On Start, hides the first AssetNb objects, then shows one of them chosen at random.
 */
using UnityEngine;

[System.Serializable]
public class ObjectRandomizer : MonoBehaviour {

    public GameObject[] Asset;
    public int AssetNb;

    public void Start () {
      for (int i = 0; i < AssetNb; i++)
        Asset[i].SetActive(false);
      // The integer Random.Range excludes its maximum, so RandomVal runs from 0 to AssetNb-1.
      int RandomVal = Random.Range(0, AssetNb);
      Asset[RandomVal].SetActive(true);
    }
}
