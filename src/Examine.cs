/*
 * Logs an examine message once per enabling, then switches itself off.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Examine : MonoBehaviour
{

	public virtual void Update()
	{
		Debug.Log("You examined the objec.");
		RuntimeServices.SetProperty(GetComponent("Examine"), "enabled", false);
	}
}
