/*
 * Draws a 16-pixel crosshair texture with its top-left corner at the screen centre.
 */
using System;
using UnityEngine;

[Serializable]
public class Crosshair : MonoBehaviour
{

	public Texture crosshair;

	public Crosshair()
	{
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, 16f, 16f), crosshair, ScaleMode.ScaleToFit, true, 0f);
	}
}
