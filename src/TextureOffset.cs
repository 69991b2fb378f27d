/*
 * Shifts this object's main texture by inspector-set offsets at startup.
 */
using UnityEngine;

[System.Serializable]
public class TextureOffset : MonoBehaviour {
    public float OffsetX;
    public float OffsetY;
    /// <summary>
    /// Applied only in Start, so later changes to OffsetX/OffsetY have no effect.
    /// </summary>
    public void Start() => gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(OffsetX, OffsetY));
}
