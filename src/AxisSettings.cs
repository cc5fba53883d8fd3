/*
 * Groups per-axis settings into five serializable classes. Each holds one value for each of x, y
 * and z, so Unity can show and save them as nested inspector fields. None of them has any
 * behaviour beyond an empty constructor.
 */
using System;
using UnityEngine;

[System.Serializable]
public class KeepPosition
{
	public bool keepX;

	public bool keepY;

	public bool keepZ;
	
	public KeepPosition()
	{
	}
}

[System.Serializable]
public class FreezeEulerAngles
{
	public bool freezeX;
	
	public bool freezeY;
	
	public bool freezeZ;
	
	public FreezeEulerAngles()
	{
	}
}

[System.Serializable]
public class PushingDirectionVector
{
	public PushingDirection x;
	
	public PushingDirection y;
	
	public PushingDirection z;
	
	public PushingDirectionVector()
	{
	}
}

[System.Serializable]
public class FixTurnDirection
{
	public bool invertX;
	
	public bool invertY;
	
	public bool invertZ;
	
	public FixTurnDirection()
	{
	}
}

[System.Serializable]
public class UseTeleport
{
	public bool teleportX;
	
	public bool teleportY;
	
	public bool teleportZ;
	
	public UseTeleport()
	{
	}
}
