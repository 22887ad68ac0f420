/*
 * Logs a sitting message once per enabling, then switches itself off.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Sit : MonoBehaviour
{

	public virtual void Update()
	{
		Debug.Log("You sat on the table");
		RuntimeServices.SetProperty(GetComponent("Sit"), "enabled", false);
	}
}
