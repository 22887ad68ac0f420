/*
 * Bobs the object's local height on a sine wave while movement input is held, resting at midpoint
 * otherwise.
 */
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
		float wave = 0f;
		float horizontal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis("Vertical");
		if (Mathf.Abs(horizontal) == 0f && Mathf.Abs(vertical) == 0f)
		{
			timer = 0f;
		}
		else
		{
			wave = Mathf.Sin(timer);
			// timer steps by bobbingSpeed each frame, not per second, and wraps past 2π.
			timer += bobbingSpeed;
			if (timer > Mathf.PI * 2)
			{
				timer -= Mathf.PI * 2;
			}
		}
		if (wave != 0f)
		{
			float bob = wave * bobbingAmount;
			// Clamped to 1 so diagonals bob no harder; axes 0.3 and 0.4 scale the bob by 0.7.
			float inputAmount = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
			inputAmount = Mathf.Clamp(inputAmount, 0f, 1f);
			bob = inputAmount * bob;
			Vector3 position = transform.localPosition;
			position.y = midpoint + bob;
			transform.localPosition = position;
		}
		else
		{
			Vector3 position = transform.localPosition;
			position.y = midpoint;
			transform.localPosition = position;
		}
	}
}
