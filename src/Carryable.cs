/*
 * Right-clicking picks up or puts down a physics object by parenting it to the camera. Carrying
 * makes the body kinematic without gravity and sets the player's stamina increase to -1; dropping
 * restores physics and sets it back to 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Carryable : MonoBehaviour
{

	public bool carried;

	public Carryable()
	{
	}

	public virtual void Drop()
	{
		GameObject player = GameObject.Find("Player");
		RuntimeServices.SetProperty(player.GetComponent("SurvivalMeters"), "staminaIncrease", 1);
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		carried = false;
		transform.parent = null;
	}

	public virtual void Carried()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		GameObject player = GameObject.Find("Player");
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		carried = true;
		RuntimeServices.SetProperty(player.GetComponent("SurvivalMeters"), "staminaIncrease", -1);
		// The object is pulled halfway toward the camera only when no collider lies within 1 unit
		// along the mouse ray.
		if (!Physics.Raycast(ray, 1))
		{
			transform.position = Vector3.Lerp(transform.position, GameObject.Find("Main Camera").transform.position, 0.5f);
		}
		transform.parent = GameObject.Find("Main Camera").transform;
	}

	public virtual void OnMouseOver()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(1))
		{
			if (!carried)
			{
				if (Physics.Raycast(ray, 3.5f))
				{
					Carried();
				}
			}
			else
			{
				Drop();
			}
		}
	}
}
