/*
 * Destroys its game object once LifeSpan seconds pass after Start.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SelfDestruct : MonoBehaviour {
    public float LifeSpan = 1;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine.
    /// </summary>
    public virtual IEnumerator Start() {
        yield return new WaitForSeconds(LifeSpan);
        Object.Destroy(gameObject);
    }
}
