/*
 * Each frame mirrors menuOpen into permission: 1 clears it, 0 sets it, and any other value leaves
 * it unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuPermission : MonoBehaviour
{

	public int menuOpen;

	public bool permission;

	public MenuPermission()
	{
		permission = true;
	}

	public virtual void CheckMenu()
	{
		if (menuOpen == 1)
		{
			permission = false;
		}
		if (menuOpen == 0)
		{
			permission = true;
		}
	}

	public virtual void Update()
	{
		CheckMenu();
	}
}
