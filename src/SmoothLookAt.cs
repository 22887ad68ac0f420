/*
 * Turns the object toward a target each LateUpdate, either by slerping a damping-scaled fraction
 * of the way or by snapping when smooth is off.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{

	public Transform target;

	public float damping;

	public bool smooth;

	public SmoothLookAt()
	{
		damping = 6f;
		smooth = true;
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			if (smooth)
			{
				Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(target);
			}
		}
	}

	public virtual void Start()
	{
		// Freezing rotation keeps physics from fighting the rotation set here.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}
}
