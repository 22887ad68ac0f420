using System;
using UnityEngine;

[Serializable]
public class HeadBobber : MonoBehaviour
{

	private float timer;

	public float bobbingSpeed;

	public float bobbingAmount;

	public float midpoint;

	public HeadBobber()
	{
		bobbingSpeed = 0.18f;
		bobbingAmount = 0.2f;
		midpoint = 2f;
	}

	public virtual void Update()
	{
		float num = 0f;
		float axis = Input.GetAxis("Horizontal");
		float axis2 = Input.GetAxis("Vertical");
		if (Mathf.Abs(axis) == 0f && Mathf.Abs(axis2) == 0f)
		{
			timer = 0f;
		}
		else
		{
			// Sine is sampled before advancing, so the first moving frame yields 0 and snaps to
			// midpoint.
			num = Mathf.Sin(timer);
			timer += bobbingSpeed;
			// Wraps at 2π; at the default 0.18 per frame one bob cycle takes about 35 frames.
			if (timer > 6.28318548f)
			{
				timer -= 6.28318548f;
			}
		}
		if (num != 0f)
		{
			float num2 = num * bobbingAmount;
			float num3 = Mathf.Abs(axis) + Mathf.Abs(axis2);
			num3 = Mathf.Clamp(num3, 0f, 1f);
			num2 = num3 * num2;
			// With defaults and full input, local y swings from 1.8 to 2.2.
			float num4 = midpoint + num2;
			Vector3 vector = transform.localPosition;
			float num5;
			vector.y = (num5 = num4);
			Vector3 vector2;
			transform.localPosition = (vector2 = vector);
		}
		else
		{
			float num6 = midpoint;
			Vector3 vector3 = transform.localPosition;
			float num7;
			vector3.y = (num7 = num6);
			Vector3 vector4;
			transform.localPosition = (vector4 = vector3);
		}
	}
}
