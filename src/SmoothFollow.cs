/*
 * Each LateUpdate places the camera behind and above a target, easing its yaw and height rather
 * than snapping.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{

	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float targetYaw = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float yaw = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damping times deltaTime is the lerp fraction; rotationDamping 3 at 60 fps closes 5% of
		// the yaw gap per frame.
		yaw = Mathf.LerpAngle(yaw, targetYaw, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);
		Quaternion yawRotation = Quaternion.Euler(0f, yaw, 0f);
		// Rebuilt from the target each frame: distance units back along the eased yaw, then y is
		// replaced by the eased height.
		transform.position = target.position;
		transform.position = transform.position - yawRotation * Vector3.forward * distance;
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}
}
