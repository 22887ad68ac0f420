/*
 * Holds one public count of minutes and does nothing on its own.
 */
using System;
using UnityEngine;

[Serializable]
public class Clock : MonoBehaviour
{

	public int minutes;
}
