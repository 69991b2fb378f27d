/*
 * Reloads the TestLevel scene whenever a screen touch starts.
 */
using UnityEngine;

[System.Serializable]
public class Reload : MonoBehaviour {
    public void Start() {
    }
    public void Update() {
        // Only touch 0's Began phase counts, so holding doesn't reload every frame.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) Application.LoadLevel("TestLevel");
    }
}
