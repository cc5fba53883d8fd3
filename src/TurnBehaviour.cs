/*
 * Spins the object each frame by turnAuto degrees per second about its own axes. When turnAxis is
 * set, it turns around that transform's position instead, using x, y and z as rates about up, left
 * and forward.
 */
using System;
using UnityEngine;

[Serializable]
public class TurnBehaviour:MonoBehaviour
{
	public Vector3 turnAuto;
	public Transform turnAxis;

	public TurnBehaviour()
	{
	}

	public virtual void Update()
	{
		if(turnAxis == null)
		{
			transform.Rotate(turnAuto * Time.deltaTime);
		}
		else
		{
			transform.RotateAround(turnAxis.transform.position, Vector3.up, turnAuto.x * Time.deltaTime);
			transform.RotateAround(turnAxis.transform.position, Vector3.left, turnAuto.y * Time.deltaTime);
			transform.RotateAround(turnAxis.transform.position, Vector3.forward, turnAuto.z * Time.deltaTime);
		}
	}

	public virtual void Main()
	{
	}
}
