/*
 * Shows a pop-up menu of up to five labelled choices when this object is clicked, and freezes the
 * player's look and movement while the menu is open. OnMouseDown opens the menu by setting clicked
 * and calling StopRotation. OnGUI then draws the box and buttons on every GUI pass while clicked
 * is true. Picking a button passes its label to Action, clears clicked and calls StartRotation to
 * undo StopRotation.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class InteractionChoiceMenu : MonoBehaviour
{
    /// <summary>
    /// True while the menu is open; OnGUI draws nothing while it is false.
    /// </summary>
    public bool clicked;
    /// <summary>
    /// Action switches on components of this object, so a choice's label has an effect only if it
    /// equals one of its component type names.
    /// </summary>
    public GameObject container;
    public string choice1 = "Examine";
    public string choice2 = "Two";
    public string choice3 = "three";
    public string choice4 = "Four";
    public string choice5 = "five";
    /// <summary>
    /// Selects which layout OnGUI draws; only 1 to 5 produce buttons, and any other value draws the
    /// box alone.
    /// </summary>
    public int numberOfChoices = 5;
    public Color color;

    /// <summary>
    /// Frees the cursor so the buttons can be clicked, and stops head bob, walking and mouse look
    /// on both the camera and the player.
    /// </summary>
    public void StopRotation()
    {
        var camera = GameObject.Find("Main Camera");
        var player = GameObject.Find("Player");
        RuntimeServices.SetProperty(camera.GetComponent("MouseLook"), "locked", true);
        RuntimeServices.SetProperty(camera.GetComponent("HeadBobber"), "enabled", false);

        RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "locked", true);
        RuntimeServices.SetProperty(player.GetComponent("CharacterMotor"), "enabled", false);

        // StartRotation writes 0 here, so menuOpen reads 1 only between the two calls.
        RuntimeServices.SetProperty(player.GetComponent("MenuPermission"), "menuOpen", 1);
        if (GetComponent("Carryable"))
            RuntimeServices.SetProperty(GetComponent("Carryable"), "enabled", false);
        Screen.lockCursor = false;
    }

    /// <summary>
    /// Reverses every setting StopRotation made, so the player regains control and the cursor is
    /// locked again.
    /// </summary>
    public void StartRotation()
    {
        var camera = GameObject.Find("Main Camera");
        var player = GameObject.Find("Player");
        RuntimeServices.SetProperty(camera.GetComponent("MouseLook"), "locked", false);
        RuntimeServices.SetProperty(camera.GetComponent("HeadBobber"), "enabled", true);
        RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "locked", false);
        RuntimeServices.SetProperty(player.GetComponent("CharacterMotor"), "enabled", true);
        RuntimeServices.SetProperty(player.GetComponent("MenuPermission"), "menuOpen", 0);
        if (GetComponent("Carryable"))
            RuntimeServices.SetProperty(GetComponent("Carryable"), "enabled", true);
        Screen.lockCursor = true;
    }

    public void Action(string componentName)
    {
        // The component is looked up by type name; if the container has none with that name,
        // nothing is enabled.
        if (container.GetComponent(componentName))
            RuntimeServices.SetProperty(container.GetComponent(componentName), "enabled", true);
    }

    public void OnGUI()
    {
        if (clicked == true)
        {
            // The box follows the mouse horizontally each frame and sits at half screen height.
            // Its height is 20 per choice plus 24, so five choices give 124 pixels. checked makes
            // an overflowing count throw instead of wrapping.
            GUI.Box(new Rect(Input.mousePosition.x - 20, Screen.height * .5f, 200, checked(20 * numberOfChoices + 24)), name);

            // Buttons are stacked 21 pixels apart (20 tall plus a 1 pixel gap), starting 20 below
            // the box top. With five choices the last starts at 104 and ends at 124, the bottom of
            // the box.
            if (numberOfChoices == 1)
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 20, 200, 20), choice1))
                {
                    // Clearing clicked stops the menu from being drawn on the next GUI pass.
                    Action(choice1);
                    clicked = false;
                    StartRotation();
                }
            if (numberOfChoices == 2)
            {
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 20, 200, 20), choice1))
                {
                    Action(choice1);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 41, 200, 20), choice2))
                {
                    Action(choice2);
                    clicked = false;
                    StartRotation();
                }
            }
            if (numberOfChoices == 3)
            {
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 20, 200, 20), choice1))
                {
                    Action(choice1);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 41, 200, 20), choice2))
                {
                    Action(choice2);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 62, 200, 20), choice3))
                {
                    Action(choice3);
                    clicked = false;
                    StartRotation();
                }
            }
            if (numberOfChoices == 4)
            {
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 20, 200, 20), choice1))
                {
                    Action(choice1);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 41, 200, 20), choice2))
                {
                    Action(choice2);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 62, 200, 20), choice3))
                {
                    Action(choice3);
                    clicked = false;
                    StartRotation();
                }

                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 83, 200, 20), choice4))
                {
                    Action(choice4);
                    clicked = false;
                    StartRotation();
                }
            }
            if (numberOfChoices == 5)
            {
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 20, 200, 20), choice1))
                {
                    Action(choice1);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 41, 200, 20), choice2))
                {
                    Action(choice2);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 62, 200, 20), choice3))
                {
                    Action(choice3);
                    clicked = false;
                    StartRotation();
                }

                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 83, 200, 20), choice4))
                {
                    Action(choice4);
                    clicked = false;
                    StartRotation();
                }
                if (GUI.Button(new Rect(Input.mousePosition.x - 20, Screen.height * .5f + 104, 200, 20), choice5))
                {
                    Action(choice5);
                    clicked = false;
                    StartRotation();
                }
            }
        }
    }

    /// <summary>
    /// A click opens the menu only when MenuPermission grants permission.
    /// </summary>
    public void OnMouseDown()
    {
        // The player's MenuPermission decides whether a click on this object's collider opens the
        // menu.
        var player = GameObject.Find("Player");
        if (clicked == false)
        {
            // A click while the menu is already open and permission is still true changes nothing.
            if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(player.GetComponent("MenuPermission"), "permission"), true))
            {
                clicked = true;
                StopRotation();
            }
        }
        else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(player.GetComponent("MenuPermission"), "permission"), false))
        {
            // Permission was revoked while the menu was open. Because StartRotation runs last, the
            // player ends with look, movement and cursor lock restored.
            clicked = false;
            StopRotation();
            StartRotation();
        }
    }
}
