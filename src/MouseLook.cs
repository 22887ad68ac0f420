using System;
using UnityEngine;

[Serializable]
public class MouseLook : MonoBehaviour
{

	public bool locked;

	public string axis;

	public float sensitivity;

	public MouseLook()
	{
		axis = "Mouse X";
		sensitivity = 15f;
	}

	public virtual void Update()
	{
		// "Mouse X" turns the object about its vertical axis, "Mouse Y" tilts it up and down.
		if (!locked)
		{
			if (axis == "Mouse X")
			{
				transform.Rotate(0f, Input.GetAxis(axis) * sensitivity, 0f);
			}
			else
			{
				transform.Rotate(-Input.GetAxis(axis) * sensitivity, 0f, 0f);
			}
		}
	}
}
