[System.Serializable]
public class Reload : UnityEngine.MonoBehaviour {
    public Reload() {
    }
    public void Start() {
    }
    public void Update() {
        // touchCount is checked first so GetTouch(0) never runs with no touches, and Began reloads
        // once per press.
        if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began) UnityEngine.Application.LoadLevel("TestLevel");
    }
    public void Main() {
    }
}
