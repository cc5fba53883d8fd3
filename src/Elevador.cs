/*
 * Switches a Movement's automatic velocity between a with-player and a without-player speed, based
 * on how many frames the player has been touching it.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Movement))]
public class Elevador : MonoBehaviour
{
    // Reference: The Movement
    private Movement movement;

    private bool stateOn;
    public Vector3 speedWithPlayer;

    public Vector3 speedWithoutPlayer;

    public bool pingPong;
    public int touchDelay;

    private int touchingTimer;
    public Elevador()
    {
        touchDelay = 5;

    }
    public virtual void Start()
    {
        movement = (gameObject.GetComponent(typeof(Movement)) as Movement);

    }
    public virtual void LateUpdate()
    {
        stateOn = movement.stateOn;


        if (movement.touchingPlayer > 0)
        {
            // touchingTimer counts touching frames up to touchDelay; with pingPong the switch
            // waits touchDelay frames (5 by default) and reverts once the timer counts back to
            // zero, while without it the first touching frame switches for good.
            if (touchingTimer < touchDelay) touchingTimer++;
            if (touchingTimer >= touchDelay || touchingTimer > 0 && !pingPong) movement.moveAuto = speedWithPlayer;
        }
        else
            if (pingPong)
        {
            if (touchingTimer > 0) touchingTimer--;
            if (touchingTimer <= 0) movement.moveAuto = speedWithoutPlayer;
        }

    }
}
