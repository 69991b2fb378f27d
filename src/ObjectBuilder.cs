/*
 * On Start, spawns the first TrackSpawner prefab Offset units ahead along z, with no rotation.
 */
using UnityEngine;

[System.Serializable]
public class ObjectBuilder : MonoBehaviour {
public Transform[] TrackSpawner;
public float Offset;
  public void Start () {
    Spawn(0);
  }
  /// <summary>
  /// ID indexes TrackSpawner, and the spawn rotation is always identity.
  /// </summary>
  public void Spawn(int ID) {
    var spawn_pos = transform.position;
    spawn_pos.z += Offset;
    Instantiate(TrackSpawner [ID], spawn_pos, Quaternion.identity);
}

}
