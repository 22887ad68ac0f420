/*
 * Adds 200 to the Clock minutes on the Time Control object every frame, so the clock's speed
 * depends on frame rate.
 */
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
		GameObject timeControl = GameObject.Find("Time Control");
		object minutes = UnityRuntimeServices.GetProperty(timeControl.GetComponent("Clock"), "minutes");
		RuntimeServices.SetProperty(timeControl.GetComponent("Clock"), "minutes", RuntimeServices.InvokeBinaryOperator("op_Addition", minutes, 200));
	}
}
