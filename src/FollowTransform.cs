/*
 * Each frame, snaps this object's position to targetTransform and, when faceForward is set, its
 * forward direction too.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;

  public void Start () {
        // The transform is cached once here, and Update reuses it every frame.
        thisTransform = transform;
    }
    
  public void Update () {
        thisTransform.position = targetTransform.position;
        if(faceForward)
            thisTransform.forward = targetTransform.forward;
    }
}
