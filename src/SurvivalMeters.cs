/*
 * Drains thirst and hunger and refills stamina each frame at per-second rates, clamping each to
 * its range. It also draws all three meters as labelled bars.
 */
using System;
using UnityEngine;

[Serializable]
public class SurvivalMeters : MonoBehaviour
{
    public float thirst;
    public float hunger;
    public float stamina;

    public int thirstDepletion = 1;
    public float hungerDepletion = .5f;
    public int staminaIncrease = 1;

    public GUISkin skin;

    public void OnGUI()
    {
        GUI.skin = skin;
        GUI.Box(new Rect(0, 0, Screen.width * .5f + 80, 12), "1");
        GUI.Box(new Rect(0, 14, Screen.width * .5f + 80, 12), "1");
        GUI.Box(new Rect(0, 28, Screen.width * .5f + 80, 12), "1");

        // The slider return values are discarded, so the bars only show the meters. Their ranges
        // match the clamps in Update.
        GUI.HorizontalSlider(new Rect(0, 0, Screen.width * .5f, 12), thirst, 0, 1000);
        GUI.HorizontalSlider(new Rect(0, 14, Screen.width * .5f, 12), hunger, 0, 1000);
        GUI.HorizontalSlider(new Rect(0, 28, Screen.width * .5f, 12), stamina, 0, 100);

        //Label
        GUI.Label(new Rect(Screen.width * .5f, 0, 80, 13), "Thirst");
        GUI.Label(new Rect(Screen.width * .5f, 14, 80, 13), "Hunger");
        GUI.Label(new Rect(Screen.width * .5f, 28, 80, 13), "Stamina");
    }

    public void Update()
    {
        // At the default rates, a full 1000 thirst empties in 1000 seconds, hunger in 2000, and
        // stamina fills from 0 to 100 in 100 seconds.
        thirst -= thirstDepletion * Time.deltaTime;
        hunger -= hungerDepletion * Time.deltaTime;
        stamina = (staminaIncrease * Time.deltaTime) + stamina;

        if (thirst >= 1000)
            thirst = 1000;
        if (thirst <= 0)
            thirst = 0;
        if (hunger >= 1000)
            hunger = 1000;
        if (hunger <= 0)
            hunger = 0;

        if (stamina >= 100)
            stamina = 100;
        if (stamina <= 0)
            stamina = 0;
    }
}
