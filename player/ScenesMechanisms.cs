// The level mechanisms: levels with an even number hold two rows of stations above the main path (y 7 to 17, clear
// of the jump into the exit), each on its own floor where it needs one.
using UnityEngine;

public static partial class Scenes
{
	static void Mechanisms(string name)
	{
		if (int.Parse(name) % 2 != 0) return;

		// Row A (y 7.5 to 12.5): jump pad, updraft, conveyor, crumbling and lifting platforms, the switch with the lift
		// and the block it moves (the hazards' stars sit at y 9 from x -6 to 2).
		var pad = Add<GravityField>(Solid("JumpPad", -12, 9, 1, 1, true));
		pad.gameObject.AddComponent<AudioSource>();
		pad.impulse = true;
		pad.addGravityForce = new Vector3(0, 3000, 0);
		var updraft = Add<GravityField>(Solid("Updraft", -8, 10.5f, 2, 4, true));
		updraft.gameObject.AddComponent<AudioSource>();
		updraft.cancelGravity = true;
		updraft.addGravityForce = new Vector3(0, 100, 0);
		Add<Esteira>(Solid("Esteira", 4, 8, 3, 1, false)).frictionPower = new Vector3(2, 0, 0);
		GameObject crumble = Solid("Crumble", 8, 8, 3, 1, false);
		crumble.AddComponent<Rigidbody>().isKinematic = true;
		crumble.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		Add<TimedRigidbody>(crumble).physicsHealth = 1;
		GameObject elevator = Solid("Elevator", 12, 8, 3, 1, false);
		Add<Movement>(elevator).maxDistanceFromStart = new Vector3(0, 2, 0);
		Add<Elevador>(elevator).speedWithPlayer = new Vector3(0, 1, 0);
		GameObject button = Solid("TouchSwitch", 16, 8, 1.5f, 0.5f, false);
		button.AddComponent<AudioSource>();
		button.AddComponent<Sprite>();
		var touch = Add<TouchSwitch>(button);
		var lift = Add<Movement>(Solid("Lift", 20, 8, 2, 1, false));
		lift.stateOn = false;
		lift.moveAuto = new Vector3(0, 1, 0);
		var blinker = Add<Teleportador>(Solid("Blinker", 24, 8, 1, 1, false));
		blinker.teleportRule = TeleportRule.SWITCH;
		blinker.positions = new[] { new Vector3(24, 8, 0), new Vector3(24, 11, 0) };
		touch.switchLinks = new[] { new SwitchLink { targetTransform = lift.transform, componentName = "Movement" },
			new SwitchLink { targetTransform = blinker.transform, componentName = "Teleportador" } };

		// Row B (y 12 to 17): a teleport, a pet switch field, a craze field and a bubble dock on their floors, turning
		// and scrolling art, a moving and a turning piece, a platform that turns solid and not, the mimic on its floor.
		var teleport = Add<Teleport>(Solid("Teleport", -10, 14, 1, 2, true));
		teleport.teleportSide = TeleportSide.RIGHT;
		teleport.targetTransform = Obj("TeleportTarget", null, -13.5f, 15, 0).transform;
		var petSwitch = Add<PetSwitchField>(Solid("PetSwitchField", -6, 14, 2, 2, true));
		petSwitch.boxType = BoxType.PAPER;
		petSwitch.defaultBoxType = BoxType.METAL;
		Solid("CrazeFloor", -2, 12.5f, 3, 1, false);
		Add<CrazeField>(Solid("CrazeField", -2, 14, 3, 2, true)).jumpDirectionMode = JumpDirectionMode.SPLIT_HORIZONTAL;
		Solid("DockFloor", 2, 12.5f, 2, 1, false);
		Add<DockStation>(Solid("DockStation", 2, 14, 2, 2, true));
		Add<TurnBehaviour>(Obj("Spinner", null, 0, 16.5f, 0)).turnAuto = new Vector3(0, 0, 90);
		GameObject scroller = Obj("Scroller", null, 2, 16.5f, 0);
		scroller.AddComponent<MeshRenderer>();
		Add<TextureScroller>(scroller).scrollSpeed = new Vector2(0.5f, 0);
		GameObject aligned = Obj("Aligned", null, 5, 16, 0, 8, 2);
		aligned.AddComponent<MeshRenderer>();
		Add<TextureAligner>(aligned);
		var mover = Add<Movement>(Solid("Mover", 8, 13, 3, 1, false));
		mover.moveAuto = new Vector3(1, 0, 0);
		mover.maxDistanceFromStart = new Vector3(2, 0, 0);
		Add<KeepLocalPosition>(Obj("Lamp", mover.transform, 0, 1, 0));
		Add<Movement>(Solid("Turner", 13, 15.5f, 2, 0.5f, false)).turnAuto = new Vector3(0, 0, 45);
		GameObject onOff = Solid("OnOff", 16, 13, 2, 1, false);
		onOff.AddComponent<Sprite>();
		Add<OnOffCollision>(onOff);
		Solid("MimicFloor", 21, 12.5f, 6, 1, false);
		GameObject mimicBox = Obj("MimicBox", null, 22.5f, 13.5f, 0);
		mimicBox.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		mimicBox.AddComponent<BoxCollider>();
		var mimic = Add<MimicInfo>(mimicBox);
		mimic.boxType = BoxType.METAL;
		mimic.boxInfo = new[] { new BoxInfo { mass = 3 }, new BoxInfo { mass = 3 } };
	}
}
