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
	}
}
