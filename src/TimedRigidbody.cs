/*
 * Lets the PlayerBox wear down a kinematic body through contact. Each OnCollisionStay subtracts
 * the time since the previous stay from physicsHealth. Once health reaches zero, FixedUpdate makes
 * the body non-kinematic and sets shot.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedRigidbody:MonoBehaviour
{
	public float physicsHealth;
	public bool shot;
	public float lastHit;
	public bool isTouching;

	public TimedRigidbody()
	{
		physicsHealth = 5f;
	}

	public virtual void FixedUpdate()
	{
		if(physicsHealth <= 0)
		{
			rigidbody.isKinematic = false;
			shot =
				true;
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if(!shot)
		{
			if( collision.transform.name == "PlayerBox" )
			{
				if(isTouching)
				{
					physicsHealth -= Time.timeSinceLevelLoad - lastHit;
					lastHit =
						Time.timeSinceLevelLoad;
				}
				else
				{
					// The first contact only stamps lastHit, so time spent apart is not counted.
					isTouching =
						true;
					lastHit =
						Time.timeSinceLevelLoad;
				}
			}
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		if(!shot)
		{
			if(collision.transform.name == "PlayerBox")
				{
				isTouching =
					false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
