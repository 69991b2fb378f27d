/*
 * Serializable pair of 2D limits, min and max, both starting at zero.
 */
using UnityEngine;

[System.Serializable]
public class Boundary {
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
