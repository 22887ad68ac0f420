/*
 * Acts once per enabling: the next Update adds thirstReplenish to the player's thirst meter and
 * disables the component.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Drink : MonoBehaviour
{

	public int thirstReplenish;

	public int uses;

	public Drink()
	{
		thirstReplenish = 200;
	}

	public virtual void Update()
	{
		GameObject player = GameObject.Find("Player");
		object thirst = UnityRuntimeServices.GetProperty(player.GetComponent("SurvivalMeters"), "thirst");
		// Starting from 0, uses permits two drinks; after that, enabling only switches the
		// component back off.
		if (uses <= 1)
		{
			RuntimeServices.SetProperty(player.GetComponent("SurvivalMeters"), "thirst", RuntimeServices.InvokeBinaryOperator("op_Addition", thirst, thirstReplenish));
			uses = checked(uses + 1);
			RuntimeServices.SetProperty(GetComponent("Drink"), "enabled", false);
		}
		else
		{
			RuntimeServices.SetProperty(GetComponent("Drink"), "enabled", false);
		}
	}
}
