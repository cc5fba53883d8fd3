/*
 * Each test starts level 0002 through Level and moves the pet with Put. It aims with Press and
 * Release or with Program.Drag from the screen centre, then checks PlayerInfo, the rigidbody and
 * named level objects after simulated time. Put sets a position and a horizontal speed and zeroes
 * the vertical speed, so every station starts at rest in y. Press leaves the button held so the
 * aiming state can be inspected. Every Press needs a Release, or the button stays down for the
 * rest of the test.
 */
using UnityEngine;
using Xunit;

// Level play with drags, the pets' rules and the level mechanisms (the stations of an even-numbered level).
public class LevelPlayTests
{
	static PlayerInfo Level()
	{
		// Half a second lets the scene's objects start before the test reads or moves the pet.
		Game.Load("0002");
		Engine.Run(0.5f);
		return Game.Find<PlayerInfo>("PlayerBox");
	}

	static void Put(PlayerInfo p, float x, float y, float vx = 0)
	{
		p.transform.position = new Vector3(x, y, 0);
		p.rigidbody.velocity = new Vector3(vx, 0, 0);
	}

	static void Press(float x, float y)
	{
		// The press always begins at the centre (480, 320), inside the pet's click box. One frame
		// registers it, then the pointer moves to the aim point and is held there for 0.1 seconds.
		Input.SetMousePosition(new Vector3(480, 320, 0));
		Input.SetButton("Click", true);
		Engine.Frame();
		Input.SetMousePosition(new Vector3(x, y, 0));
		Engine.Run(0.1f);
	}

	static void Release()
	{
		Input.SetButton("Click", false);
		Engine.Run(0.1f);
	}

	/// <summary>
	/// Finds the component of type T on the named object in the current scene.
	/// </summary>
	static T Get<T>(string name) where T : Component { return Game.Find<T>(name); }

	[Fact]
	public void ADragJumpsThePetAwayFromTheDragWithTheArrowShownAndLandsItOnThePlatform()
	{
		PlayerInfo p = Level();
		Transform arrow = GameObject.Find("Arrow").transform;
		Press(280, 187);
		// While aiming, the arrow's parent is at z 7 and the arrow's z scale is 0.35 of its x
		// scale; after the release the parent is moved to z -100.
		Assert.Equal(7f, arrow.parent.localPosition.z);
		Assert.Equal(0.1f, arrow.localPosition.z, 3);
		Assert.Equal(arrow.localScale.x * 0.35f, arrow.localScale.z, 3);
		Release();
		// A drag down-left from the centre throws the pet up-right, away from the drag.
		Assert.True(p.rigidbody.velocity.x > 3 && p.rigidbody.velocity.y > 3);
		Assert.Equal(-100f, arrow.parent.localPosition.z);
		Engine.Run(2.5f);
		Assert.Same(GameObject.Find("Platform2").transform, p.adhesive.attachedTo);
		Assert.Equal(0f, p.rigidbody.velocity.x, 2);
		Assert.False(p.isDead);
		// Once the pet has landed, the camera's x matches the pet's x to three decimals.
		Assert.Equal(p.transform.position.x, Camera.main.transform.position.x, 3);
		Assert.Equal(1, p.levelCompletion.scoreInfo.jumpCount);
		Engine.Run(5);   // resting on the ground is no lock
		Assert.Equal(0, PlayerPrefs.GetInt("PetItOut.totalDeaths"));
		// jumpCount is still 1 afterwards, so dragging the camera is not counted as a jump.
		Program.Drag(100, 320, 300, 320);   // a press outside the centre's click box drags the camera
		Assert.Equal(1, p.levelCompletion.scoreInfo.jumpCount);

		// In CLICKTARGET mode the pet jumps toward the release point, so a drag up-left gives a
		// negative x speed and a positive y speed.
		p.controlMode = ControlMode.CLICKTARGET;
		Program.Drag(480, 320, 400, 440);
		Assert.True(p.rigidbody.velocity.x < -1 && p.rigidbody.velocity.y > 1);
	}

	[Fact]
	public void ACrazeFieldMirrorsTheJumpWhileThePetIsInIt()
	{
		PlayerInfo p = Level();
		// (-2, 13.5) lies inside the craze field, which sets SPLIT_HORIZONTAL within 0.3 seconds.
		Put(p, -2, 13.5f);
		Engine.Run(0.3f);
		Assert.Equal(JumpDirectionMode.SPLIT_HORIZONTAL, p.jumpDirectionMode);
		Press(240, 160);
		Engine.Run(0.8f);   // the aim preview of a second later flies mirrored, as the jump will
		// While the button is held, the preview dummy already has a negative x speed. The jump
		// that follows matches it: the down-left drag now throws the pet up-left.
		Assert.True(p.showJumpDummy.rigidbody.velocity.x < -1);
		Release();
		Assert.True(p.rigidbody.velocity.x < -3 && p.rigidbody.velocity.y > 3);
		Engine.Run(0.3f);
		// 0.3 seconds after the jump the mode is back to DEFAULT.
		Assert.Equal(JumpDirectionMode.DEFAULT, p.jumpDirectionMode);
	}

	[Fact]
	public void AMimicNearThePetCopiesItsJumpAndAFarOneDoesNot()
	{
		PlayerInfo p = Level();
		Rigidbody mimic = Get<Rigidbody>("MimicBox");
		// From the start the mimic is out of range and its speed stays zero; at (20, 13.5) it is
		// near enough to copy the next up-right jump.
		Program.Drag(480, 320, 360, 240);
		Assert.Equal(Vector3.zero, mimic.velocity);
		Put(p, 20, 13.5f);
		Engine.Run(0.5f);
		Program.Drag(480, 320, 360, 240);
		Assert.True(mimic.velocity.x > 1 && mimic.velocity.y > 1);
	}

	[Fact]
	public void InTheAirOnlyPaperJumpsOnceMoreFloatTogglesFloatingAndZeroGravityAlwaysJumps()
	{
		PlayerInfo p = Level();
		// At (17.5, 4) the pet is in the air: a default pet's drag adds no jump and it keeps
		// falling.
		Put(p, 17.5f, 4);
		Engine.Run(0.3f);
		Program.Drag(480, 320, 480, 160);
		Assert.True(p.rigidbody.velocity.y < 0);
		p.boxType = BoxType.PAPER;
		Program.Drag(480, 320, 480, 160);
		// PAPER allows one more jump in the air and sets isDoubleJumping. The third drag adds
		// nothing, so gravity alone lowers the speed.
		Assert.True(p.rigidbody.velocity.y > 3 && p.isDoubleJumping);
		float vy = p.rigidbody.velocity.y;
		Program.Drag(480, 320, 480, 160);
		Assert.True(p.rigidbody.velocity.y < vy);

		p.boxType = BoxType.FLOAT;
		// For FLOAT, a drag that ends where it began toggles floating; while floating, the
		// vertical speed stays the same over 0.3 seconds.
		Program.Drag(480, 320, 480, 320);
		Assert.True(p.isFloating);
		vy = p.rigidbody.velocity.y;
		Engine.Run(0.3f);
		Assert.Equal(vy, p.rigidbody.velocity.y, 3);
		Program.Drag(480, 320, 480, 320);
		Assert.False(p.isFloating);

		p.boxType = BoxType.ZERO_GRAVITY;
		Put(p, 17.5f, 4);
		Engine.Run(0.3f);
		// ZERO_GRAVITY keeps the vertical speed at zero after 0.3 seconds and still jumps from
		// mid-air.
		Assert.Equal(0f, p.rigidbody.velocity.y);
		Program.Drag(480, 320, 480, 160);
		Assert.True(p.rigidbody.velocity.y > 3);
		Put(p, 17.05f, 4, 0.1f);   // drifting slowly is no lock
		Engine.Run(6);
		Assert.Equal(0, PlayerPrefs.GetInt("PetItOut.totalDeaths"));
	}

	[Fact]
	public void OnTheGroundRubberBouncesIceKeepsSlidingAndAdhesiveSticks()
	{
		PlayerInfo p = Level();
		p.boxType = BoxType.ADHESIVE;
		// An ADHESIVE pet put at (-2.45, 0) is still at y 0 after a second, with its rigidbody's
		// gravity turned off.
		Put(p, -2.45f, 0);
		Engine.Run(1);
		Assert.Equal(0f, p.transform.position.y, 1);
		Assert.False(p.rigidbody.useGravity);

		p.boxType = BoxType.RUBBER;
		// A RUBBER pet dropped from y 4 is rising faster than 2 after 0.8 seconds, so it has
		// bounced.
		Put(p, 0, 4);
		Engine.Run(0.8f);
		Assert.True(p.rigidbody.velocity.y > 2);

		float[] slide = new float[2];
		BoxType[] types = { BoxType.METAL, BoxType.ICE };
		// Each type starts sliding at x speed 5 and jumps straight up after 0.1 seconds. METAL's x
		// speed is 0 after the jump, while ICE keeps more than 1.
		for (int i = 0; i < 2; i++)
		{
			p.boxType = types[i];
			Put(p, -1.5f, 1, 5);
			Engine.Run(0.1f);
			Program.Drag(480, 320, 480, 160);
			slide[i] = p.rigidbody.velocity.x;
		}
		Assert.Equal(0f, slide[0], 2);
		Assert.True(slide[1] > 1);
	}

	[Fact]
	public void ASpiderThrowsAWebAtAWallInRangeAndAJumpCutsIt()
	{
		PlayerInfo p = Level();
		p.boxType = BoxType.SPIDER;
		// At (4, 5.5) a long straight-down drag throws the pet up, and the SPIDER attaches a web
		// to the wall in range, which adds a HingeJoint.
		Put(p, 4, 5.5f);
		Engine.Run(0.15f);
		Program.Drag(480, 320, 480, 100);
		Assert.True(p.isSpiderWeb);
		Assert.NotNull(p.GetComponent<HingeJoint>());
		Transform web = ((KeepWebGraphicsRotation)Object.FindObjectsOfType(typeof(KeepWebGraphicsRotation))[0]).transform;
		Vector3 toCamera = (Camera.main.transform.position - web.position).normalized;
		// The web graphic must face the camera, with a dot product above 0.99.
		Assert.True(Vector3.Dot(web.forward, toCamera) > 0.99f);
		Program.Drag(480, 320, 240, 160);
		Assert.False(p.isSpiderWeb);
		// Unity destroys components at the end of the frame, so the joint's absence is checked
		// only after one more frame.
		Engine.Frame();
		Assert.Null(p.GetComponent<HingeJoint>());
	}

	[Fact]
	public void ABubbleSticksInADockAndItsPreviewFloatsUp()
	{
		PlayerInfo p = Level();
		p.boxType = BoxType.BUBBLE;
		// At (2, 13.6) a BUBBLE pet must hold adhesiveBubble at 0.3 and come to rest.
		Put(p, 2, 13.6f);
		Engine.Run(0.5f);
		Assert.Equal(0.3f, p.adhesiveBubble);
		Assert.Equal(0f, p.rigidbody.velocity.magnitude, 2);
		Press(480, 160);
		Engine.Run(0.8f);
		// While aiming, exactly one BubbleGravity object exists.
		Assert.Single(Object.FindObjectsOfType(typeof(BubbleGravity)));
		Release();
		Engine.Run(0.5f);
		// Half a second after the jump, adhesiveBubble is 0 again.
		Assert.Equal(0f, p.adhesiveBubble);
	}

	[Fact]
	public void GravityFieldsLaunchFromAPadAndLiftInAnUpdraft()
	{
		PlayerInfo p = Level();
		// From (-11.8, 10) the pad pulls the pet to x -12 and throws it up faster than 5, all
		// within 0.1 seconds.
		Put(p, -11.8f, 10);
		Engine.Run(0.1f);
		Assert.Equal(-12f, p.transform.position.x, 2);
		Assert.True(p.rigidbody.velocity.y > 5);
		// At (-8, 9.5) the updraft lifts the pet above 9.6 and it is still rising.
		Put(p, -8, 9.5f);
		Engine.Run(0.5f);
		Assert.True(p.transform.position.y > 9.6f && p.rigidbody.velocity.y > 1);
		// At this speed some frames carry no physics step, and the updraft's hum must still be
		// playing on each of ten frames in a row.
		GameplayInfo.gameTimeScale = 0.5f;   // the slowest speed: a physics step every other frame
		AudioSource hum = Get<AudioSource>("Updraft");
		for (int i = 0; i < 10; i++) { Engine.Frame(); Assert.True(hum.isPlaying); }
	}

	[Fact]
	public void ATeleportMovesThePetAndAPetSwitchFieldChangesThePetWhileInIt()
	{
		PlayerInfo p = Level();
		// The teleport at (-9.8, 14) moves the pet to x -13.3 within 0.1 seconds.
		Put(p, -9.8f, 14);
		Engine.Run(0.1f);
		Assert.Equal(-13.3f, p.transform.position.x, 1);
		// At (-6, 14) the pet becomes PAPER; a second later it is METAL again.
		Put(p, -6, 14);
		Engine.Run(0.1f);
		Assert.Equal(BoxType.PAPER, p.boxType);
		Engine.Run(1);
		Assert.Equal(BoxType.METAL, p.boxType);
	}

	[Fact]
	public void ATouchSwitchTurnsItsLinkedMovementOnAndMovesItsTeleportador()
	{
		PlayerInfo p = Level();
		Movement lift = Get<Movement>("Lift");
		// Standing at (16, 9) for half a second turns on the switch and the linked Lift and moves
		// the Blinker to y 11; the lift then rises above 8.4.
		Put(p, 16, 9);
		Engine.Run(0.5f);
		Assert.True(Get<TouchSwitch>("TouchSwitch").stateOn);
		Assert.True(lift.stateOn);
		Assert.Equal(11f, GameObject.Find("Blinker").transform.position.y, 2);
		Engine.Run(0.5f);
		Assert.True(lift.transform.position.y > 8.4f);
	}

	[Fact]
	public void PlatformsCarryThePetElevatorMoverAndConveyor()
	{
		PlayerInfo p = Level();
		// At (12, 9) the Elevator rises above 9 within 1.5 seconds and carries the pet above 10.
		Put(p, 12, 9);
		Engine.Run(1.5f);
		Assert.True(GameObject.Find("Elevator").transform.position.y > 9);
		Assert.True(p.transform.position.y > 10);
		Put(p, 8, 14);
		float x = GameObject.Find("Mover").transform.position.x;
		Engine.Run(0.5f);
		// On the Mover, the pet's change in x must equal the platform's over the same half second,
		// to within 0.1.
		Assert.Equal(GameObject.Find("Mover").transform.position.x - x, p.transform.position.x - 8, 0.1);
		// At (4, 9) the pet is pushed more than 0.7 to the right in half a second, and the
		// Turner's z angle is past 10 degrees.
		Put(p, 4, 9);
		Engine.Run(0.5f);
		Assert.True(p.transform.position.x > 4.7f);
		Assert.True(GameObject.Find("Turner").transform.eulerAngles.z > 10);

		var swing = Scenes.Add<Movement>(new GameObject("Swing"));   // swings 30 degrees either way about x
		// The swing turns 40 degrees a second about x and stays within 30 degrees of its start.
		// One end and then the other is 30 + 60 = 90 degrees, about 2.25 seconds, which fits
		// inside the 3-second loop.
		swing.turnAuto = new Vector3(40, 0, 0);
		swing.maxEulerAnglesFromStart = new Vector3(30, 0, 0);
		bool down = false, upAgain = false;
		float last = 0;
		for (float t = 0; t < 3; t += Engine.FrameStep)
		{
			Engine.Frame();
			float angle = swing.transform.localEulerAngles.x;
			// Local Euler angles come back between 0 and 360, so anything above 180 is shifted by
			// -360 to get the signed swing; for example, 330 becomes -30.
			if (angle > 180) angle -= 360;
			Assert.InRange(angle - last, -5f, 5f);   // no jump across the range
			last = angle;
			down |= angle < -25;
			// upAgain only records a pass above 25 that comes after the swing has been below -25.
			upAgain |= down && angle > 25;
		}
		Assert.True(upAgain);
	}

	[Fact]
	public void ACrumblingPlatformFallsUnderThePetAndAnOnOffPlatformTurnsToATrigger()
	{
		PlayerInfo p = Level();
		Assert.False(Get<BoxCollider>("OnOff").isTrigger);
		Put(p, 8, 9);
		// Game time runs timeScale times as fast as Engine.Run's seconds (the spinner below turns
		// 45 * timeScale degrees in 0.5 s), so dividing by timeScale makes each wait the same in
		// game time.
		Engine.Run(0.5f / Time.timeScale);
		// Half a game second under the pet, Crumble is still kinematic. A game second later it has
		// fallen below 7.8, and one more later OnOff's collider is a trigger.
		Assert.True(Get<Rigidbody>("Crumble").isKinematic);
		Engine.Run(1f / Time.timeScale);
		Assert.False(Get<Rigidbody>("Crumble").isKinematic);
		Assert.True(GameObject.Find("Crumble").transform.position.y < 7.8f);
		Engine.Run(1f / Time.timeScale);
		Assert.True(Get<BoxCollider>("OnOff").isTrigger);
	}

	[Fact]
	public void ArtTurnsScrollsAlignsAndKeepsItsPlace()
	{
		Level();
		Transform spinner = GameObject.Find("Spinner").transform;
		Material scroller = Get<MeshRenderer>("Scroller").material;
		float z = spinner.eulerAngles.z, x = scroller.mainTextureOffset.x;
		Engine.Run(0.5f);
		// In half a second the spinner turns 45 * timeScale degrees and the scroller's offset
		// moves 0.25 * timeScale. That is 90 degrees and 0.5 per game second.
		Assert.Equal(45 * Time.timeScale, spinner.eulerAngles.z - z, 0);
		Assert.Equal(x + 0.25f * Time.timeScale, scroller.mainTextureOffset.x, 2);
		Assert.Equal(new Vector2(2, 0.5f), Get<MeshRenderer>("Aligned").material.mainTextureScale);
		Transform lamp = GameObject.Find("Lamp").transform;
		// Lamp is pushed to its parent's origin and must be back at local (0, 1, 0) after a single
		// frame.
		lamp.localPosition = Vector3.zero;
		Engine.Frame();
		Assert.Equal(new Vector3(0, 1, 0), lamp.localPosition);
	}

	[Fact]
	public void ATransformationButtonSpendsOneChargeAndChangesThePetAndItsTrail()
	{
		Level();
		// Loading 0002 again replaces the pet, so it is looked up again after the reload.
		Application.LoadLevel("0002");
		Engine.Run(0.5f);
		PlayerInfo p = Game.Find<PlayerInfo>("PlayerBox");
		Program.Tap("TransformationPetButtonPAPER");
		Assert.Equal(BoxType.PAPER, p.boxType);
		// One of the 10 first-start charges is spent; a second tap while the pet is already PAPER
		// spends nothing.
		Assert.Equal(9, PlayerPrefs.GetInt("TransformIntoPAPER"));
		Program.Tap("TransformationPetButtonPAPER");
		Assert.Equal(9, PlayerPrefs.GetInt("TransformIntoPAPER"));
		Assert.Equal("TrailPAPER", GameObject.Find("Trail2").GetComponent<TrailRenderer>().material.mainTexture.name);
		Assert.Equal(48f, GameObject.Find("PlayArea").transform.localScale.x);
		// Ten RANDOM taps bring the count from 10 down to 0. The pet is set to SPIDER before each
		// tap, so each one must produce a different type.
		for (int charges = 9; charges >= 0; charges--)   // a random charge always changes the pet
		{
			p.boxType = BoxType.SPIDER;
			Program.Tap("TransformationPetButtonRANDOM");
			Assert.Equal(charges, PlayerPrefs.GetInt("TransformIntoRANDOM"));
			Assert.NotEqual(BoxType.SPIDER, p.boxType);
		}
	}

	[Fact]
	public void ThePetsStandByFramesRunFiveToARow()
	{
		Level();
		PetAnimation pet = Get<PetAnimation>("Pet");
		Engine.Run(1.6f);
		// standBy entries count from 1, hence the -1; after 1.6 seconds the frame reached is at
		// least 2.
		int frame = pet.animationInfo[1].standBy[pet.currentFrame] - 1;
		Assert.True(frame >= 2);
		Vector2 offset = pet.renderer.material.mainTextureOffset;
		// The sheet is read as five frames per row, each 0.2 wide, with rows 0.5 tall. Frame 7
		// gives x = 7 % 5 * 0.2 = 0.4 and y = 0.5 - 1 * 0.5 = 0.
		Assert.Equal(new Vector2(frame % 5 * 0.2f, 0.5f - frame / 5 * 0.5f), offset);
	}
}
