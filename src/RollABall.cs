/*
 * Device tilt pushes this rigidbody across the X–Z plane, and after each frame its transform is
 * spun by the distance moved so it appears to roll.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt = Vector3.zero;
	public float speed;
	private float circ;
	private Vector3 previousPosition;

	public virtual void Start()
	{
		// Circumference, taking the collider's X half-extent as the radius.
		circ = 2 * Mathf.PI * this.collider.bounds.extents.x;
		previousPosition = this.transform.position;
	}

	public virtual void Update()
	{
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		this.rigidbody.AddForce(tilt * speed * Time.deltaTime);
	}

	public virtual void LateUpdate()
	{
		Vector3 dt = this.transform.position - previousPosition;
		// Travel along Z turns about X and travel along X turns about negative Z, and one full
		// circumference of travel gives 360 degrees.
		dt = new Vector3(dt.z, 0, -dt.x);
		this.transform.Rotate(dt / circ * 360, Space.World);
		previousPosition = this.transform.position;
	}
}
