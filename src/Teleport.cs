/*
 * Wraps the PlayerBox from this trigger to a linked target. While the player stays in the trigger
 * and has crossed this object's centre on the side set by teleportSide, it is moved next to
 * targetTransform, keeping its offset, and then receives a WebCut message. For LEFT the x offset
 * is mirrored, and for DOWN the y offset is mirrored. In the editor a line is drawn to the target.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleport:MonoBehaviour
{
	public Transform targetTransform;
	public TeleportSide teleportSide;

	public Teleport()
	{
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if(other.gameObject.name == "PlayerBox")
		{
			// Both offsets are taken before any move, so each axis uses the position from before
			// the teleport.
			float deltaX =
				other.transform.position.x - transform.position.x;
			float deltaY =
				other.transform.position.y - transform.position.y;
			Vector3 newPosition;
			if(teleportSide == TeleportSide.RIGHT)
			{
				// Because the check is against the centre, entering the trigger does not teleport
				// by itself; the move fires once the centre is passed.
				if(other.transform.position.x > transform.position.x)
				{
					newPosition = other.transform.position;
					newPosition.x = targetTransform.transform.position.x + deltaX;
					other.transform.position = newPosition;
					newPosition = other.transform.position;
					newPosition.y = targetTransform.transform.position.y + deltaY;
					other.transform.position = newPosition;
					other.gameObject.SendMessage("WebCut");
				}
			}
			else if(teleportSide == TeleportSide.LEFT)
			{
				if(other.transform.position.x < transform.position.x)
				{
					newPosition = other.transform.position;
					// Subtracting deltaX mirrors it: with this trigger at x=0, the player at
					// x=-0.5 and the target at x=20, the player lands at 20.5.
					newPosition.x = targetTransform.transform.position.x - deltaX;
					other.transform.position = newPosition;
					newPosition = other.transform.position;
					newPosition.y = targetTransform.transform.position.y + deltaY;
					other.transform.position = newPosition;
					other.gameObject.SendMessage("WebCut");
				}
			}
			if(teleportSide == TeleportSide.UP)
			{
				if(other.transform.position.y > transform.position.y)
				{
					newPosition = other.transform.position;
					newPosition.x = targetTransform.transform.position.x + deltaX;
					other.transform.position = newPosition;
					newPosition = other.transform.position;
					newPosition.y = targetTransform.transform.position.y + deltaY;
					other.transform.position = newPosition;
					other.gameObject.SendMessage("WebCut");
				}
			}
			else if(teleportSide == TeleportSide.DOWN)
			{
				if(other.transform.position.y < transform.position.y)
				{
					newPosition = other.transform.position;
					newPosition.x = targetTransform.transform.position.x + deltaX;
					other.transform.position = newPosition;
					newPosition = other.transform.position;
					newPosition.y = targetTransform.transform.position.y - deltaY;
					other.transform.position = newPosition;
					other.gameObject.SendMessage("WebCut");
				}
			}
		}
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		if(GameObject.Find("PlayerBox").GetComponent<PlayerInfo>().lastCheckpoint == transform)
		{
			Gizmos.color = Color.cyan;
		}
		if(targetTransform.transform.position.x > transform.position.x)
		{
			Gizmos.color = Color.green;
		}
		else
		{
			Gizmos.color = Color.cyan;
		}
		Gizmos.DrawLine(targetTransform.transform.position, transform.position);
	}

	public virtual void Main()
	{
	}
}
