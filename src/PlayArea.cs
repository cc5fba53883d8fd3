/*
 * Defines a box-shaped boundary around the play space. On start it stretches the object's local z
 * scale to 50, and when the object named PlayerBox leaves the trigger while its PlayerInfo is not
 * dead, it starts that PlayerInfo's Death coroutine at this object's position. In the editor the
 * box's x-y extent is outlined in red.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayArea:MonoBehaviour
{
	public PlayArea()
	{
	}

	public virtual void Start()
	{
		int depth = 50;
		
		Vector3 scale = transform.localScale;
		scale.z = depth;
		transform.localScale = scale;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "PlayerBox" && !((PlayerInfo)other.gameObject.GetComponent(typeof(PlayerInfo))).isDead)
		{
			((PlayerInfo)other.gameObject.GetComponent(typeof(PlayerInfo))).StartCoroutine_Auto(((PlayerInfo)other.gameObject.GetComponent(typeof(PlayerInfo))).Death(transform.position, true, false, false, false, false));
		}
	}

	public virtual void OnDrawGizmos()
	{
		float firstX =
			transform.position.x - transform.lossyScale.x / 2;
		float firstY =
			transform.position.y;
		// Each corner is the position plus or minus half of lossyScale, with z at 0; for example,
		// position (10, 4) and scale (6, 2) give x from 7 to 13 and y from 3 to 5.
		Vector3 bottomLeft = new Vector3(firstX, firstY - transform.lossyScale.y / 2, 0);
		float secondX =
			transform.position.x + transform.lossyScale.x / 2;
		float secondY =
			transform.position.y;
		Vector3 bottomRight = new Vector3(secondX, secondY - transform.lossyScale.y / 2, 0);
		float thirdX =
			transform.position.x + transform.lossyScale.x / 2;
		float thirdY =
			transform.position.y;
		Vector3 topRight = new Vector3(thirdX, thirdY + transform.lossyScale.y / 2, 0);
		float fourthX =
			transform.position.x - transform.lossyScale.x / 2;
		float fourthY =
			transform.position.y;
		Vector3 topLeft = new Vector3(fourthX, fourthY + transform.lossyScale.y / 2, 0);
		Gizmos.color = Color.red;
		Gizmos.DrawLine(bottomLeft, bottomRight);
		Gizmos.DrawLine(bottomRight, topRight);
		Gizmos.DrawLine(topRight, topLeft);
		Gizmos.DrawLine(topLeft, bottomLeft);
	}

	public virtual void Main()
	{
	}
}
