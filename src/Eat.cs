/*
 * Consumes a food item on its first enabled Update: the player's hunger meter gains
 * hungerReplenish and the component disables itself.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Eat : MonoBehaviour
{

	public int hungerReplenish;

	public int uses;

	public GameObject parent;

	public GameObject shadow;

	public Eat()
	{
		hungerReplenish = 200;
		uses = 1;
	}

	public virtual void Update()
	{
		GameObject player = GameObject.Find("Player");
		object hunger = UnityRuntimeServices.GetProperty(player.GetComponent("SurvivalMeters"), "hunger");
		if (uses <= 1)
		{
			RuntimeServices.SetProperty(player.GetComponent("SurvivalMeters"), "hunger", RuntimeServices.InvokeBinaryOperator("op_Addition", hunger, hungerReplenish));
			uses = checked(uses + 1);
			RuntimeServices.SetProperty(GetComponent("Eat"), "enabled", false);
		}
		else
		{
			RuntimeServices.SetProperty(GetComponent("Eat"), "enabled", false);
		}
		// With uses starting at 1, the first meal raises it to 2, so the food object and its
		// shadow are destroyed in that same frame.
		if (uses == 2)
		{
			UnityEngine.Object.Destroy(parent);
			UnityEngine.Object.Destroy(shadow);
		}
	}
}
