/*
 * Moves its object among preset local positions. Under TIME it steps to the next index every
 * teleportDelay seconds, wrapping to the other end or, for ZIGZAG, reversing direction. Under
 * SWITCH it sits at positions[0] while stateOn is true and at positions[1] otherwise; TouchSwitch
 * flips that state.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleportador:MonoBehaviour
{
	public bool stateOn;
	public float teleportDelay;
	public TeleportRule teleportRule;
	public TeleportingPath teleportingPath;
	public Vector3[] positions;
	private TeleportingDirection teleportingDirection;
	private float lastTeleport;
	private int currentPosition;

	public Teleportador()
	{
		stateOn = true;
		teleportDelay = 2f;
	}

	public virtual void FixedUpdate()
	{
		if(teleportRule == TeleportRule.TIME)
		{
			if(Time.timeSinceLevelLoad > lastTeleport + teleportDelay)
			{
				if(teleportingDirection == TeleportingDirection.FORWARD)
				{
					currentPosition++;
					if(currentPosition > positions.Length - 1)
					{
						if(teleportingPath == TeleportingPath.ZIGZAG)
						{
							teleportingDirection = TeleportingDirection.BACKWARD;
							// ZIGZAG bounces off the end: with 4 positions, index 4 becomes 2 and
							// the path runs back, so index 3 is not shown twice in a row.
							currentPosition -= 2;
						}
						else
						{
							currentPosition = 0;
						}
					}
				}
				else
				{
					currentPosition--;
					if(currentPosition < 0)
					{
						if(teleportingPath == TeleportingPath.ZIGZAG)
						{
							teleportingDirection = TeleportingDirection.FORWARD;
							currentPosition += 2;
						}
						else
						{
							currentPosition = positions.Length - 1;
						}
					}
				}
				transform.localPosition = positions[currentPosition];
				lastTeleport =
					Time.timeSinceLevelLoad;
			}
		}
		else if(teleportRule == TeleportRule.SWITCH)
		{
			if(stateOn)
			{
				transform.localPosition = positions[0];
			}
			else
			{
				transform.localPosition = positions[1];
			}
		}
	}

	public virtual void Main()
	{
	}
}
