/*
 * Rotates the object about x and z at 4 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Spinner : MonoBehaviour
{

	public Spinner()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(Time.deltaTime * 4f, 0f, Time.deltaTime * 4f);
	}
}
