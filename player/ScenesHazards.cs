// The level's hazards and extra pickups, off the basic jump's path (start platform -> star -> trophy -> exit).
using UnityEngine;

public static partial class Scenes
{
	// A checkpoint over Platform2 (a shorter jump lands in it); a warning band and, below the death zone, a death line;
	// four more stars and the purple trophy up high, out of a jump's reach (keys "s" and "t" bring them).
	static void Hazards()
	{
		Add<CheckPoint>(Solid("CheckPoint", 9f, 1.5f, 2f, 2f, true));
		Add<DeathAlertZone>(Solid("DeathAlertZone", 6, -5, 40, 3, true));
		Add<ZDeath>(Obj("ZDeath", null, 6, -10, 0));
		for (int i = 0; i < 4; i++) Pickup("Star", -6f + i * 2f, 9f);
		Pickup("Collectible2", 2f, 9f);
		// The crush: SmashDeath's sphere inside the pet's box (two solids in it at once kill); left of the start (a low
		// jump lands there), a block that comes down onto its floor to 0.5 above it and goes back up (y 1.5 to 5.5).
		GameObject smash = Obj("SmashSphere", GameObject.Find("PlayerBox").transform, 0, 0, 0);
		smash.AddComponent<SphereCollider>().isTrigger = true;
		smash.GetComponent<SphereCollider>().radius = 0.45f;
		Add<SmashDeath>(smash);
		Solid("CrushFloor", -5.5f, 0, 4, 1, false);
		var crusher = Add<Movement>(Solid("Crusher", -5.5f, 3.5f, 2.5f, 1, false));
		crusher.moveAuto = new Vector3(0, -1.5f, 0);
		crusher.maxDistanceFromStart = new Vector3(0, 2, 0);
	}
}
