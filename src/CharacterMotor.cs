using System;
using UnityEngine;

[Serializable]
public class CharacterMotor : MonoBehaviour
{
    public float speed;

    public CharacterMotor()
    {
        speed = 6f;
    }

    /// <summary>
    /// Moves along the player's own forward and right by the Vertical and Horizontal axes, in
    /// units per second.
    /// </summary>
    public virtual void Update()
    {
        transform.position = transform.position + transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical")) * speed * Time.deltaTime;
    }
}

[Serializable]
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4
}

[Serializable]
public enum MovementTransferOnJump
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3
}
