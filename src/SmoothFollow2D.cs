/*
 * Eases this object's X and Y toward the target each frame and leaves Z as it is, with smoothTime
 * roughly the time taken to catch up.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.3f;
	private Transform thisTransform;
	private Vector2 velocity;

	public virtual void Start()
	{
		thisTransform = this.transform;
	}

	public virtual void Update()
	{
		// Each axis keeps its own velocity in the field, which SmoothDamp updates by reference
		// from frame to frame.
		var newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		thisTransform.position = new Vector3(newPosition, thisTransform.position.y, thisTransform.position.z);
		newPosition = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = new Vector3(thisTransform.position.x, newPosition, thisTransform.position.z);
	}
}
