/*
 * Drives a Unity object's motion each physics step: it moves and turns the object at set rates,
 * keeps it inside bounds around its start pose, and carries the player box while the two touch.
 * Start records the start pose, applies the begin offsets and works out the position and angle
 * bounds. FixedUpdate measures how far the object moved since the previous step, shifts the player
 * by that amount, applies the new move and turn, then clamps to the bounds. LateUpdate then
 * applies teleport wraps, position locks and rotation freezes. Each stage is gated by its own call
 * flag, and stateOn gates all of FixedUpdate.
 */
using System;
using UnityEngine;
[Serializable]
public class Movement : MonoBehaviour
{
    public bool stateOn = true;
    public bool callMove = true;
    public bool callTurn = true;
    public bool callKeep = true;
    public bool callTeleport = true;
    public bool callKeepLocal = true;
    public bool callKeepGlobal = true;
    public bool callFreezeLocal = true;
    public bool callFreezeGlobal = true;
    public bool movePlayerWithMe = true;
    public float moveCorrection = 1.2f;
    /// <summary>
    /// Contact countdown: every collision callback with the player box sets it to 2, and each
    /// LateUpdate lowers it by one, so carrying continues until two frames pass with no contact
    /// report.
    /// </summary>
    public int touchingPlayer = 0;
    /// <summary>
    /// Recorded in Start before beginLocalPosition and beginLocalEulerAngles are added; the keep
    /// and freeze methods restore axes to these values.
    /// </summary>
    private Vector3 startLocalPosition;
    private Vector3 startGlobalPosition;
    private Vector3 startLocalEulerAngles;
    private Vector3 startGlobalEulerAngles;
    /// <summary>
    /// Added once in Start after the start pose is saved, so the bounds and KeepLocalPosition are
    /// measured from the position before this offset.
    /// </summary>
    public Vector3 beginLocalPosition;
    public Vector3 beginLocalEulerAngles;
    public KeepPosition keepLocalPosition;
    public KeepPosition keepGlobalPosition;
    public FreezeEulerAngles freezeLocalEulerAngles;
    public FreezeEulerAngles freezeGlobalEulerAngles;
    /// <summary>
    /// Velocity per second in the object's own space; its components change sign at a bound or when
    /// moveBackTimer runs out.
    /// </summary>
    public Vector3 moveAuto;
    public float moveBackTimer;
    private float lastMoveBackTimer;
    /// <summary>
    /// Allowed distance on each side of the start local position; a nonzero axis turns on that
    /// axis's min and max keep flags in Start.
    /// </summary>
    public Vector3 maxDistanceFromStart;
    public KeepPosition keepMinPosition;
    public KeepPosition keepMaxPosition;
    public Vector3 minPosition;
    public Vector3 maxPosition;
    public Transform turnAxis;
    public Vector3 turnAuto;
    public float turnBackTimer;
    private float lastTurnBackTimer;
    public Vector3 maxEulerAnglesFromStart;
    public KeepPosition keepMaxEulerAngles;
    public KeepPosition keepMinEulerAngles;
    /// <summary>
    /// Kept in 0 to 360 by WrapAngle; when the allowed arc crosses 0 the max ends up smaller than
    /// the min, which the rotation checks treat as a wrapped range.
    /// </summary>
    private Vector3 minEulerAngles;
    private Vector3 maxEulerAngles;
    public FixTurnDirection fixTurnDirection;
    public UseTeleport useTeleport;
    public Vector3 teleportFrom;
    public Vector3 teleportTo;
    public bool showTeleportArea;
    /// <summary>
    /// Pose at the previous FixedUpdate, used to get the displacement that is added to the player.
    /// </summary>
    private Vector3 lastFramePosition;
    private Vector3 lastFrameEulerAngles;
    private Vector3 lastFrameMove;
    private Vector3 lastFrameTurn;
    public float myFixedDeltaTime;
    public float myFixedTime;
    public float myLastFixedTime;
    public float baseMultiplier = 100;
    public GameObject playerBox;
    public PlayerInfo playerInfo;
    /// <summary>
    /// Outlines the teleport rectangle at z = 0, using only the x and y of teleportFrom and
    /// teleportTo.
    /// </summary>
    public virtual void OnDrawGizmos()
    {
        if (showTeleportArea)
        {
            Vector3 topLeft = new Vector3(teleportFrom.x, teleportFrom.y, 0);
            Vector3 topRight = new Vector3(teleportFrom.x, teleportTo.y, 0);
            Vector3 botRight = new Vector3(teleportTo.x, teleportTo.y, 0);
            Vector3 botLeft = new Vector3(teleportTo.x, teleportFrom.y, 0);
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(topLeft, topRight);
            Gizmos.DrawLine(topRight, botRight);
            Gizmos.DrawLine(botRight, botLeft);
            Gizmos.DrawLine(botLeft, topLeft);
        }
    }
    public virtual void Start()
    {
        // The player is found by object name, the same name CheckPlayerCollision tests; playerInfo
        // stays null if no such object exists.
        playerBox = GameObject.Find("PlayerBox");
        if (playerBox)
        {
            playerInfo = playerBox.GetComponent<PlayerInfo>();
        }
        // For these four named objects z is forced to 2 before the start pose is recorded, so the
        // z bounds and z locks use 2.
        if (gameObject.name == "SetaPraDireita" || gameObject.name == "_SetaPraDireita" || gameObject.name == "SetaPraEsquerda" || gameObject.name == "_SetaPraEsquerda")
        {
            Vector3 position = transform.position;
            position.z = 2;
            transform.position = position;
        }
        startLocalPosition = transform.localPosition;
        startGlobalPosition = transform.position;
        startLocalEulerAngles = transform.localEulerAngles;
        startGlobalEulerAngles = transform.eulerAngles;
        // The begin offsets are applied after the start pose is stored, so they do not move the
        // bounds.
        transform.localPosition = transform.localPosition + beginLocalPosition;
        transform.localEulerAngles = transform.localEulerAngles + beginLocalEulerAngles;
        // Bounds are start ± distance per axis: start x 2 with maxDistanceFromStart.x 3 gives a
        // local x range of -1 to 5. These public fields are overwritten here whatever the
        // inspector held.
        minPosition.x = startLocalPosition.x - maxDistanceFromStart.x;
        maxPosition.x = startLocalPosition.x + maxDistanceFromStart.x;
        minPosition.y = startLocalPosition.y - maxDistanceFromStart.y;
        maxPosition.y = startLocalPosition.y + maxDistanceFromStart.y;
        minPosition.z = startLocalPosition.z - maxDistanceFromStart.z;
        maxPosition.z = startLocalPosition.z + maxDistanceFromStart.z;
        // Flags are only turned on here, never off, so keep flags set in the inspector stay active
        // even when the distance is zero.
        if (maxDistanceFromStart.x != 0)
        {
            keepMinPosition.keepX = true;
            keepMaxPosition.keepX = true;
        }
        if (maxDistanceFromStart.y != 0)
        {
            keepMinPosition.keepY = true;
            keepMaxPosition.keepY = true;
        }
        if (maxDistanceFromStart.z != 0)
        {
            keepMinPosition.keepZ = true;
            keepMaxPosition.keepZ = true;
        }
        // Angle bounds wrap into 0 to 360: start 10 with an allowance of 30 gives min 340 and max
        // 40. They come from the global start angles, and KeepMaxMinRot compares them with local
        // angles.
        minEulerAngles.x = WrapAngle(startGlobalEulerAngles.x - maxEulerAnglesFromStart.x);
        maxEulerAngles.x = WrapAngle(startGlobalEulerAngles.x + maxEulerAnglesFromStart.x);
        minEulerAngles.y = WrapAngle(startGlobalEulerAngles.y - maxEulerAnglesFromStart.y);
        maxEulerAngles.y = WrapAngle(startGlobalEulerAngles.y + maxEulerAnglesFromStart.y);
        minEulerAngles.z = WrapAngle(startGlobalEulerAngles.z - maxEulerAnglesFromStart.z);
        maxEulerAngles.z = WrapAngle(startGlobalEulerAngles.z + maxEulerAnglesFromStart.z);
        if (maxEulerAnglesFromStart.x != 0)
        {
            keepMinEulerAngles.keepX = true;
            keepMaxEulerAngles.keepX = true;
        }
        if (maxEulerAnglesFromStart.y != 0)
        {
            keepMinEulerAngles.keepY = true;
            keepMaxEulerAngles.keepY = true;
        }
        if (maxEulerAnglesFromStart.z != 0)
        {
            keepMinEulerAngles.keepZ = true;
            keepMaxEulerAngles.keepZ = true;
        }
        // Starting the turn timer at minus half a period makes the first reversal come after half
        // a period: with turnBackTimer 4 it happens just after 2 seconds, then every 4 seconds
        // after that.
        lastTurnBackTimer = turnBackTimer * -0.5f;
    }
    public virtual void FixedUpdate()
    {
        if (stateOn)
        {
            // Displacement since the previous step is taken before MoveBehaviour runs, so it
            // includes the previous step's movement and any LateUpdate corrections made since.
            if (callMove && movePlayerWithMe)
            {
                lastFrameMove.x = transform.position.x - lastFramePosition.x;
                lastFrameMove.y = transform.position.y - lastFramePosition.y;
                lastFrameMove.z = transform.position.z - lastFramePosition.z;
                lastFrameTurn.x = transform.eulerAngles.x - lastFrameEulerAngles.x;
                lastFrameTurn.y = transform.eulerAngles.y - lastFrameEulerAngles.y;
                lastFrameTurn.z = transform.eulerAngles.z - lastFrameEulerAngles.z;
                lastFramePosition = transform.position;
                lastFrameEulerAngles = transform.eulerAngles;
            }
            // The player is carried only while a contact was reported within the last two frames.
            if (touchingPlayer > 0 && movePlayerWithMe)
            {
                float collisionBottom = 0.1f;
                if (playerInfo.boxType != BoxType.ADHESIVE && playerInfo.boxType != BoxType.ZERO_GRAVITY && playerInfo.boxType != BoxType.SPIDER)
                {
                    // Ordinary boxes ride along only when their centre is above the object's y
                    // plus 0.045 (0.1 × 0.45), so a box touching from the side or below is not
                    // dragged.
                    if (playerBox.transform.position.y > transform.position.y + collisionBottom * 0.45f) {
                        Vector3 playerPosition = playerBox.transform.position;
                        playerPosition.x += lastFrameMove.x;
                        playerPosition.y += lastFrameMove.y;
                        playerPosition.z += lastFrameMove.z;
                        playerBox.transform.position = playerPosition;
                    }
                }
                else
                {
                    // Adhesive, zero-gravity and spider boxes are carried on any contact,
                    // whichever side they touch.
                    Vector3 playerPosition = playerBox.transform.position;
                    playerPosition.x += lastFrameMove.x;
                    playerPosition.y += lastFrameMove.y;
                    playerPosition.z += lastFrameMove.z;
                    playerBox.transform.position = playerPosition;
                    // The else belongs to the invertY test, so either rotation happens only when
                    // turning is on and turnAuto.y is nonzero; the player box orbits the object's
                    // position about the world forward axis.
                    if (callTurn && turnAuto.y != 0) if (!fixTurnDirection.invertY)
                    {
                        playerBox.transform.RotateAround(transform.position, Vector3.forward, turnAuto.y * Time.deltaTime);
                    }
                    else
                    {
                        playerBox.transform.RotateAround(transform.position, Vector3.forward, -turnAuto.y * Time.deltaTime);
                    }
                }
            }
            // Bounds are checked after moving and turning so any overshoot from this step is
            // corrected in the same step.
            if (callMove) MoveBehaviour();
            if (callTurn) TurnBehaviour();
            if (callKeep)
            {
                KeepMaxMinPos();
                KeepMaxMinRot();
            }
        }
    }
    public virtual void LateUpdate()
    {
        // These run after all Update calls; the keeps and freezes come after Teleport, so a locked
        // axis wins over a teleport jump on that axis.
        if (callTeleport) Teleport();
        if (callKeepLocal) KeepLocalPosition();
        if (callKeepGlobal) KeepGlobalPosition();
        if (callFreezeLocal) FreezeLocalRotation();
        if (callFreezeGlobal) FreezeGlobalRotation();
        // Counted down last so this frame's carry has already used the value.
        if (touchingPlayer > 0) touchingPlayer--;
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        CheckPlayerCollision(collision);
    }
    public virtual void OnCollisionStay(Collision collision)
    {
        CheckPlayerCollision(collision);
    }
    public virtual void CheckPlayerCollision(Collision collision)
    {
        // Setting 2 rather than 1 keeps contact alive through one frame without a physics
        // callback.
        if (collision.transform.gameObject.name == "PlayerBox") touchingPlayer = 2;
    }
    public virtual void KeepMaxMinPos()
    {
        // A nonzero moveBackTimer flips every move component each time that many seconds pass;
        // lastMoveBackTimer starts at 0, so the first flip comes after one full period.
        if (moveBackTimer != 0)
        {
            if (Time.timeSinceLevelLoad > lastMoveBackTimer + moveBackTimer)
            {
                moveAuto.x = -moveAuto.x;
                moveAuto.y = -moveAuto.y;
                moveAuto.z = -moveAuto.z;
                lastMoveBackTimer = Time.timeSinceLevelLoad;
            }
        }
        // On crossing a bound the axis is set back onto the bound and that axis's speed reverses,
        // so the object bounces between min and max.
        if (keepMinPosition.keepX) if (transform.localPosition.x < minPosition.x)
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.x = minPosition.x;
                transform.localPosition = localPosition;
                moveAuto.x = -moveAuto.x;
            }
        if (keepMaxPosition.keepX) if (transform.localPosition.x > maxPosition.x)
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.x = maxPosition.x;
                transform.localPosition = localPosition;
                moveAuto.x = -moveAuto.x;
            }
        if (keepMinPosition.keepY) if (transform.localPosition.y < minPosition.y)
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.y = minPosition.y;
                transform.localPosition = localPosition;
                moveAuto.y = -moveAuto.y;
            }
        if (keepMaxPosition.keepY) if (transform.localPosition.y > maxPosition.y)
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.y = maxPosition.y;
                transform.localPosition = localPosition;
                moveAuto.y = -moveAuto.y;
            }
        if (keepMinPosition.keepZ) if (transform.localPosition.z < minPosition.z)
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.z = minPosition.z;
                transform.localPosition = localPosition;
                moveAuto.z = -moveAuto.z;
            }
        if (keepMaxPosition.keepZ) if (transform.localPosition.z > maxPosition.z)
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.z = maxPosition.z;
                transform.localPosition = localPosition;
                moveAuto.z = -moveAuto.z;
            }
    }
    public virtual void KeepMaxMinRot()
    {
        if (turnBackTimer != 0)
        {
            if (Time.timeSinceLevelLoad > lastTurnBackTimer + turnBackTimer)
            {
                turnAuto.x = -turnAuto.x;
                turnAuto.y = -turnAuto.y;
                turnAuto.z = -turnAuto.z;
                lastTurnBackTimer = Time.timeSinceLevelLoad;
            }
        }
        // When max > min this is a plain range. When the range wraps (min 340, max 40), an angle
        // in the gap between them goes to the min only if it is nearer to it: at 300, 300 − 40 =
        // 260 is greater than 340 − 300 = 40, so it snaps to 340.
        if (keepMinEulerAngles.keepX) if ((transform.localEulerAngles.x < minEulerAngles.x && maxEulerAngles.x > minEulerAngles.x) || (transform.localEulerAngles.x < minEulerAngles.x && transform.localEulerAngles.x > maxEulerAngles.x && maxEulerAngles.x < minEulerAngles.x && (transform.localEulerAngles.x - maxEulerAngles.x > minEulerAngles.x - transform.localEulerAngles.x)))
            {
                Vector3 localEulerAngles = transform.localEulerAngles;
                localEulerAngles.x = minEulerAngles.x;
                transform.localEulerAngles = localEulerAngles;
                turnAuto.x = -turnAuto.x;
            }
        // In a wrapped range any angle in the gap that the min check left alone snaps to the max:
        // with min 340 and max 40, an angle of 60 fails the min test (20 is not greater than 280)
        // and is set to 40.
        if (keepMaxEulerAngles.keepX) if ((transform.localEulerAngles.x > maxEulerAngles.x && maxEulerAngles.x > minEulerAngles.x) || (transform.localEulerAngles.x > maxEulerAngles.x && transform.localEulerAngles.x < minEulerAngles.x))
            {
                Vector3 localEulerAngles = transform.localEulerAngles;
                localEulerAngles.x = maxEulerAngles.x;
                transform.localEulerAngles = localEulerAngles;
                turnAuto.x = -turnAuto.x;
            }
        // On y only the direction is reversed; the angle itself is left unchanged.
        if (keepMinEulerAngles.keepY) if ((transform.localEulerAngles.y < minEulerAngles.y && maxEulerAngles.y > minEulerAngles.y) || (transform.localEulerAngles.y < minEulerAngles.y && (transform.localEulerAngles.y > maxEulerAngles.y && maxEulerAngles.y < minEulerAngles.y) && (transform.localEulerAngles.y - minEulerAngles.y < transform.localEulerAngles.y - maxEulerAngles.y))) turnAuto.y = -turnAuto.y;
        if (keepMaxEulerAngles.keepY) if ((transform.localEulerAngles.y > maxEulerAngles.y && maxEulerAngles.y > minEulerAngles.y) || (transform.localEulerAngles.y < minEulerAngles.y && (transform.localEulerAngles.y > maxEulerAngles.y && maxEulerAngles.y < minEulerAngles.y) && (transform.localEulerAngles.y - minEulerAngles.y > transform.localEulerAngles.y - maxEulerAngles.y))) turnAuto.y = -turnAuto.y;
        // The z min check has no nearness test and runs before the max check, so in a wrapped
        // range every angle in the gap goes to the min.
        if (keepMinEulerAngles.keepZ) if ((transform.localEulerAngles.z < minEulerAngles.z && maxEulerAngles.z > minEulerAngles.z) || (transform.localEulerAngles.z < minEulerAngles.z && transform.localEulerAngles.z > maxEulerAngles.z))
            {
                Vector3 localEulerAngles = transform.localEulerAngles;
                localEulerAngles.z = minEulerAngles.z;
                transform.localEulerAngles = localEulerAngles;
                turnAuto.z = -turnAuto.z;
            }
        if (keepMaxEulerAngles.keepZ) if ((transform.localEulerAngles.z > maxEulerAngles.z && maxEulerAngles.z > minEulerAngles.z) || (transform.localEulerAngles.z > maxEulerAngles.z && transform.localEulerAngles.z < minEulerAngles.z))
            {
                Vector3 localEulerAngles = transform.localEulerAngles;
                localEulerAngles.z = maxEulerAngles.z;
                transform.localEulerAngles = localEulerAngles;
                turnAuto.z = -turnAuto.z;
            }
    }
    public virtual void Teleport()
    {
        if (useTeleport.teleportX)
        {
            // Wraps the object along an axis: with teleportFrom.x 10 and teleportTo.x −10, an
            // object moving past x 10 reappears at −10. If the two values are equal, nothing
            // happens on that axis.
            if (teleportFrom.x > teleportTo.x) if (transform.position.x > teleportFrom.x)
                {
                    // Contact is cleared so the jump is not carried over to the player.
                    touchingPlayer = 0;
                    Vector3 position = transform.position;
                    position.x = teleportTo.x;
                    transform.position = position;
                }
            if (teleportFrom.x < teleportTo.x) if (transform.position.x < teleportFrom.x)
                {
                    touchingPlayer = 0;
                    Vector3 position = transform.position;
                    position.x = teleportTo.x;
                    transform.position = position;
                }
        }
        if (useTeleport.teleportY)
        {
            if (teleportFrom.y > teleportTo.y) if (transform.position.y > teleportFrom.y)
                {
                    touchingPlayer = 0;
                    Vector3 position = transform.position;
                    position.y = teleportTo.y;
                    transform.position = position;
                }
            if (teleportFrom.y < teleportTo.y) if (transform.position.y < teleportFrom.y)
                {
                    touchingPlayer = 0;
                    Vector3 position = transform.position;
                    position.y = teleportTo.y;
                    transform.position = position;
                }
        }
        if (useTeleport.teleportZ)
        {
            if (teleportFrom.z > teleportTo.z) if (transform.position.z > teleportFrom.z)
                {
                    touchingPlayer = 0;
                    Vector3 position = transform.position;
                    position.z = teleportTo.z;
                    transform.position = position;
                }
            if (teleportFrom.z < teleportTo.z) if (transform.position.z < teleportFrom.z)
                {
                    touchingPlayer = 0;
                    Vector3 position = transform.position;
                    position.z = teleportTo.z;
                    transform.position = position;
                }
        }
    }
    public virtual void KeepLocalPosition()
    {
        // Each flagged axis goes back to the recorded local start, which also removes any
        // beginLocalPosition offset on that axis.
        if (keepLocalPosition.keepX)
        {
            Vector3 localPosition = transform.localPosition;
            localPosition.x = startLocalPosition.x;
            transform.localPosition = localPosition;
        }
        if (keepLocalPosition.keepY)
        {
            Vector3 localPosition = transform.localPosition;
            localPosition.y = startLocalPosition.y;
            transform.localPosition = localPosition;
        }
        if (keepLocalPosition.keepZ)
        {
            Vector3 localPosition = transform.localPosition;
            localPosition.z = startLocalPosition.z;
            transform.localPosition = localPosition;
        }
    }
    public virtual void KeepGlobalPosition()
    {
        // Same as KeepLocalPosition but in world space, so it holds even when the parent moves.
        if (keepGlobalPosition.keepX)
        {
            Vector3 position = transform.position;
            position.x = startGlobalPosition.x;
            transform.position = position;
        }
        if (keepGlobalPosition.keepY)
        {
            Vector3 position = transform.position;
            position.y = startGlobalPosition.y;
            transform.position = position;
        }
        if (keepGlobalPosition.keepZ)
        {
            Vector3 position = transform.position;
            position.z = startGlobalPosition.z;
            transform.position = position;
        }
    }
    public virtual void FreezeLocalRotation()
    {
        // Each flagged local Euler axis is reset to its start value after all movement in the
        // frame.
        if (freezeLocalEulerAngles.freezeX)
        {
            Vector3 localEulerAngles = transform.localEulerAngles;
            localEulerAngles.x = startLocalEulerAngles.x;
            transform.localEulerAngles = localEulerAngles;
        }
        if (freezeLocalEulerAngles.freezeY)
        {
            Vector3 localEulerAngles = transform.localEulerAngles;
            localEulerAngles.y = startLocalEulerAngles.y;
            transform.localEulerAngles = localEulerAngles;
        }
        if (freezeLocalEulerAngles.freezeZ)
        {
            Vector3 localEulerAngles = transform.localEulerAngles;
            localEulerAngles.z = startLocalEulerAngles.z;
            transform.localEulerAngles = localEulerAngles;
        }
    }
    public virtual void FreezeGlobalRotation()
    {
        // Resets flagged world Euler axes; each axis is written separately, so later axes read the
        // result of earlier ones.
        if (freezeGlobalEulerAngles.freezeX)
        {
            Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.x = startGlobalEulerAngles.x;
            transform.eulerAngles = eulerAngles;
        }
        if (freezeGlobalEulerAngles.freezeY)
        {
            Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.y = startGlobalEulerAngles.y;
            transform.eulerAngles = eulerAngles;
        }
        if (freezeGlobalEulerAngles.freezeZ)
        {
            Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.z = startGlobalEulerAngles.z;
            transform.eulerAngles = eulerAngles;
        }
    }
    public virtual void MoveBehaviour()
    {
        // Translate defaults to the object's own space, so moveAuto follows the object's current
        // rotation; inside FixedUpdate Time.deltaTime is the fixed step.
        transform.Translate(moveAuto * Time.deltaTime);
    }
    public virtual void TurnBehaviour()
    {
        // Without a pivot the object spins in place by turnAuto degrees per second.
        if (turnAxis == null)
        {
            transform.Rotate(turnAuto * Time.deltaTime);
        }
        else
        {
            // With a pivot it orbits that point using world axes: x about up, y about left, z
            // about forward.
            transform.RotateAround(turnAxis.transform.position, Vector3.up, turnAuto.x * Time.deltaTime);
            transform.RotateAround(turnAxis.transform.position, Vector3.left, turnAuto.y * Time.deltaTime);
            transform.RotateAround(turnAxis.transform.position, Vector3.forward, turnAuto.z * Time.deltaTime);
        }
    }
    /// <summary>
    /// Steps the value by whole turns into the range 0 to 360: −20 becomes 340 and 725 becomes 5.
    /// </summary>
    public virtual float WrapAngle(float angleValue)
    {
        while (angleValue >= 360) angleValue -= 360;
        while (angleValue < 0) angleValue += 360;
        return angleValue;
    }
    public virtual void Main()
    {
    }
}
