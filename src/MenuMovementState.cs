using System;
using UnityEngine;

/// <summary>
/// Class containing info about the menu animation state.
/// </summary>
[Serializable]
public class MenuMovementState : object
{
    public Transform axis;
    /// <summary>
    /// Positions the axis transform takes when the main menu is slid in and out.
    /// </summary>
    public Vector3 mainInPos;
    public Vector3 mainOutPos;
}
