using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TimeAdvancer : MonoBehaviour
{

	public TimeAdvancer()
	{
	}

	public virtual void Update()
	{
		GameObject gameObject = GameObject.Find("Time Control");
		object property = UnityRuntimeServices.GetProperty(gameObject.GetComponent("Clock"), "minutes");
		// Adds 200 minutes every frame, so clock speed depends on frame rate.
		RuntimeServices.SetProperty(gameObject.GetComponent("Clock"), "minutes", RuntimeServices.InvokeBinaryOperator("op_Addition", property, 200));
	}
}
