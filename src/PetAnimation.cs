using UnityEngine;

[System.Serializable]
public class PetAnimation : MonoBehaviour {
	
	public Texture[] altTextures;

	GameObject playerBox;
	PlayerInfo playerInfo; // Use this for BoxType and BoxIndex
	BoxType boxType;
	public int boxIndex = 1; // playerInfo.boxIndex
	public int lastBoxIndex = 1;
	bool deathAlert; // playerInfo.deathAlert
	
	public float frameSpeed = 0.5f; // Rate of rendering of each Frame.
	float lastFrameTime;
	public int currentFrame;
	public int row = 1;
	public int column = 1;
	
	public AnimationInfo[] animationInfo = new AnimationInfo[6]; // New array for animations of each Box.
	
	public MinSpeed minSpeed;
	
	Vector3 velocity; //playerInfo.rigidbody.velocity
	float moveDirection; //playerInfo.moveDirection
	
	public PetAction petAction;
	public PetAction lastAction;
	
	Vector3 originalEulerAngles;
	Vector3 collisionPoint;
	bool pointingToAttach;
	bool zeroEulerAngles;

	[System.NonSerialized] //Hide in Inspector
	public static bool firstRun = true;
	public virtual void  Start ()
	{
		lastBoxIndex = 1;
		
		// Load PlayerInfo Script and its variables.
		playerBox = GameObject.Find("PlayerBox");
		playerInfo = playerBox.GetComponent<PlayerInfo>();
		boxType = playerInfo.boxType;
		boxIndex = playerInfo.boxIndex;	
		
		originalEulerAngles = transform.parent.eulerAngles;
		
		// Fix odd problem with Lowpoly Pet original not showing up when played.
		if (firstRun == true) {
			Debug.Log("PetAnimation.firstRun");
			firstRun = false;
		
		} else {
			// Pick one of the alternative sprite atlases.
			int i = 0;
			// About half the runs use atlas 0, a quarter 1 and a quarter 2; altTextures therefore
			// needs at least 3 entries.
			float rand = Random.value;
			Debug.Log("PetAnimation = Random: " + rand);
			if (rand >= 0.5f) {
				i = 0;
				if (rand >= 0.75f) {
					i = 2;
				} else {
					i = 1;
				}
			} else {
				i = 0;
			}
			animationInfo[1].spriteAtlas = altTextures[i];
			firstRun = true;
		}
		
		renderer.material.mainTexture = animationInfo[1].spriteAtlas; //Force to load this.

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		boxType = playerInfo.boxType;
		boxIndex = playerInfo.boxIndex;
		deathAlert = playerInfo.deathAlert;

		velocity = playerBox.rigidbody.velocity;
		moveDirection = playerInfo.moveDirection;
		
		
		// Reset the Pet before executing its PetActions.
		pointingToAttach = false;
		zeroEulerAngles = false;
		
		// Retrieve the PetAction from StateManager().
		petAction = GetCurrentAction();
		
		// Update the Animation. like, using Sprites to move the cat around.
		UpdateAnim();
		
		
		// Now, execute the PetActions.
		if (petAction == PetAction.SPIDER_WEB) {
			WebEulerAngles();
			
		} else if (petAction == PetAction.STAND_BY && (petAction != PetAction.DEAD)
			&& (playerInfo.boxType == BoxType.ADHESIVE || playerInfo.boxType == BoxType.SPIDER)) {
			// Point towards the attachment.
			NormalEulerAngles();

			
		} else if (petAction == PetAction.STAND_BY && (petAction != PetAction.DEAD)
			&& (playerInfo.boxType == BoxType.BUBBLE)) { // slightly different for bubbles.
			
			
			// THIS code is just for bubbles. they let paw get stuff on that :D
			if (playerInfo.adhesiveBubble > 0) {
				NormalEulerAngles();
			} else {
				transform.parent.eulerAngles = originalEulerAngles; // return to original.
				// Without adhesive, bubbles tilt the pet 90 degrees on X instead of resting at the
				// original angles.
				int iEulerAngleX = 90;
				transform.parent.eulerAngles = new Vector3(iEulerAngleX, transform.parent.eulerAngles.y, transform.parent.eulerAngles.z);
				zeroEulerAngles = true;
			}

		} else if (!(petAction == PetAction.DEAD) && (petAction != PetAction.DEAD_FALL)) {// Regular animations. like walking, falling, etc.
			// Back to rest.
			transform.parent.eulerAngles = originalEulerAngles;
			zeroEulerAngles = true;
		}
		

	}
	
	// The Animation part.

	public virtual void  UpdateAnim ()
	{
		// Update Frame Rendering.
		if (Time.timeSinceLevelLoad > lastFrameTime + frameSpeed) {
			// Update the Animation.
			// Set displayingFrame check, 
			// to determine which frame will be shown next,
			// based on the current action.
			int displayingFrame = 0;
			// Sprite frames per row: the column count, 1/xTiling.
			int framesPerRow = (int)(1/animationInfo[boxIndex].xTiling); // 5
			// Offset:
			float x = 0;
			float y = 0;
			
			// Setting the frames.
			// Update the Frame.
			
			// Set the currentFrame to what the next currentAction index is.
			if (lastAction == petAction) {
				currentFrame++;
			} else {
				currentFrame = 0;
			}
			
			lastAction = petAction;
						
			// DEAD is checked by a separate if, so the DEAD_SHOCK else-chain below still runs
			// after it and may overwrite x and y.
			if (petAction == PetAction.DEAD) {
				
				if (currentFrame > animationInfo[boxIndex].deadBody.Length-1) {
					currentFrame = 0;
				}
				
				displayingFrame = animationInfo[boxIndex].deadBody[currentFrame];

				row = 1;
				column = 1;
				// Turns a 1-based frame number into row and column by subtracting whole rows; e.g.
				// frame 7 with 5 per row gives row 2, column 2. Frame 0 or below is never reduced
				// and yields column 0.
				for ( ; displayingFrame > framesPerRow ; displayingFrame -= framesPerRow ) { //frames per row should be 5
					// Next Row...
					row++;
				}
				
				column = displayingFrame;

				x = (column - 1) * animationInfo[boxIndex].xTiling;
				// Offsets count rows from the top: row 1 gives y = yTiling, row 2 gives 0, so more
				// rows than 1/yTiling produce negative offsets.
				y = animationInfo[boxIndex].yTiling - ((row-1) * animationInfo[boxIndex].yTiling);
				
			}
			
			// DEAD_FALL reuses the deathFall frames; there is no separate list for it.
			if (petAction == PetAction.DEATH_FALL || petAction == PetAction.DEAD_FALL) {

				if (currentFrame > animationInfo[boxIndex].deathFall.Length-1) {
					currentFrame = 0;
				}
				
				displayingFrame = animationInfo[boxIndex].deathFall[currentFrame];

				row = 1;
				column = 1;

				for ( ; displayingFrame > framesPerRow; displayingFrame -= framesPerRow) {
					// Next Row...
					row++;
				}
				
				column = displayingFrame;

				
				x = (column - 1 ) * animationInfo[boxIndex].xTiling; 
				y = animationInfo[boxIndex].yTiling - ((row-1) * animationInfo[boxIndex].yTiling);
			}
			
			if (petAction == PetAction.DEAD_SHOCK) {

				if (currentFrame > animationInfo[boxIndex].deathShock.Length-1) {
					currentFrame = 0;
				}
				
				displayingFrame = animationInfo[boxIndex].deathShock[currentFrame];

				row = 1;
				column = 1;
				for ( ; displayingFrame > framesPerRow; displayingFrame -= framesPerRow) {
					// Next Row...
					row++;
				}
				
				column = displayingFrame;


				x = (column - 1) * animationInfo[boxIndex].xTiling; 
				y = animationInfo[boxIndex].yTiling - ((row-1) * animationInfo[boxIndex].yTiling);
			} else if (petAction == PetAction.STAND_BY) { // Plays the sequence P1,p2,p3,p4,p5,p4,p3,p2,p1,p2,p3,p4,p6,p4,p3,p2
				
				// it should loop itself
				if (currentFrame > animationInfo[boxIndex].standBy.Length-1) {
					currentFrame = 0;
				}

				displayingFrame = animationInfo[boxIndex].standBy[currentFrame];

				row = 1;
				column = 1;
				for ( ; displayingFrame > framesPerRow; displayingFrame -= framesPerRow) {
					// Next Row...
					row++;					
				}
				
				column = displayingFrame;
				
				x = (column - 1) * animationInfo[boxIndex].xTiling;
				y = animationInfo[boxIndex].yTiling - ((row-1) * animationInfo[boxIndex].yTiling);
				
			} else if (petAction == PetAction.SPIDER_WEB) { // Plays the P3
				
				// it should loop itself
				if (currentFrame > animationInfo[boxIndex].spiderWeb.Length-1) {
					currentFrame = 0;
				}

				displayingFrame = animationInfo[boxIndex].spiderWeb[currentFrame];

				row = 1;
				column = 1;
				for ( ; displayingFrame > framesPerRow; displayingFrame -= framesPerRow) {
					// Next Row...
					row++;					
				}
				
				column = displayingFrame;

				x = (column - 1) * animationInfo[boxIndex].xTiling;
				y = animationInfo[boxIndex].yTiling - ((row-1) * animationInfo[boxIndex].yTiling);
				
			} else if (petAction == PetAction.JUMP_UP) {
				// For Ice Box only.
				if (playerInfo.boxType == BoxType.ICE && playerInfo.contactPoints > 0) {
					// Side jump.
					// Check move direction.
					if (playerInfo.rigidbody.velocity.x > 0) {
						displayingFrame = animationInfo[boxIndex].jumpUp[1];
					} else {
						displayingFrame = animationInfo[boxIndex].jumpUp[2];
					}
				} else if (playerInfo.boxType == BoxType.PAPER && playerInfo.isDoubleJumping) {
					
					if (currentFrame > animationInfo[boxIndex].jumpUp.Length-1) {
						currentFrame = 0;
					}
					
					displayingFrame = animationInfo[boxIndex].jumpUp[currentFrame];
					
				}else if (playerInfo.boxType == BoxType.ZERO_GRAVITY) { // Code For Zero Gravity
					
					if (currentFrame > animationInfo[boxIndex].jumpUp.Length-1) {
						currentFrame = 0;
					}
					
					displayingFrame = animationInfo[boxIndex].jumpUp[currentFrame];
					
				}else {
					// Normal jumping.
					if (currentFrame > animationInfo[boxIndex].jumpUp.Length-1) {
						currentFrame = 0;
					}
					
					// Normal jumps always show the first jumpUp frame, even though currentFrame is
					// still wrapped.
					displayingFrame = animationInfo[boxIndex].jumpUp[0];
				}
				
				row = 1;
				column = 1;
				for ( ; displayingFrame > framesPerRow; displayingFrame -= framesPerRow) {
					// Next Row...
					row++;
				}
				
				column = displayingFrame;
				
				x = (column - 1) * animationInfo[boxIndex].xTiling;
				y = animationInfo[boxIndex].yTiling - ((row-1) * animationInfo[boxIndex].yTiling);
				
			}
			
			
			// Check to see if the player changed Box
			if (boxIndex != lastBoxIndex) {
				// The atlas is only swapped when the frame timer fires, so a box change can show
				// the old atlas for up to frameSpeed seconds.
				renderer.material.mainTexture = animationInfo[boxIndex].spriteAtlas;
			}
			
			renderer.material.SetTextureOffset("_MainTex", new Vector2(x, y));
			
			lastBoxIndex = boxIndex;
			lastFrameTime = Time.timeSinceLevelLoad; // set the last render time to the current rendering time.
		}
		
		
	}
	public virtual PetAction GetCurrentAction ()
	{
		if (playerInfo.isDead == true) {
			if (playerInfo.deadByFly == true) {
				petAction = PetAction.DEAD_FALL;
			} else if (playerInfo.deadByShock == true){
				petAction = PetAction.DEAD_SHOCK;
			} else{
				petAction = PetAction.DEATH_FALL;
			}
		}else if (playerInfo.isSpiderWeb == true) {
			petAction = PetAction.SPIDER_WEB;
		}else if (playerInfo.groundedState > 0 && boxType != BoxType.ICE && 
			boxType != BoxType.ZERO_GRAVITY && !(velocity.y >= minSpeed.jumpUp*2)) {
				petAction = PetAction.STAND_BY;
				// Player is grounded -> Prevent falling.
				if (playerInfo.isDead == true) {
					petAction = PetAction.DEATH_FALL;
				}
		
		} else if (deathAlert == true) {
			// player is falling to certin death.
			petAction = PetAction.DEATH_ALERT;
			
			
		
		}else { // falling down or jumping
			// All Box specific.
			if (boxType == BoxType.ZERO_GRAVITY) {
				// Zero gravity uses a fixed 0.3 dead zone on each axis instead of the minSpeed
				// values.
				if (velocity.y > 0.3f || velocity.y < -0.3f ||
					velocity.x > 0.3f || velocity.x < -0.3f ) {
					petAction = PetAction.JUMP_UP;
				} else {
					petAction = PetAction.STAND_BY;
				}
				
			} else {

				// Normal sideway and updownway velocity checking.
				if (velocity.y > minSpeed.jumpUp || velocity.y < -minSpeed.fallDown
					|| velocity.x > minSpeed.sideSpeed || velocity.x < -minSpeed.sideSpeed ) {
					petAction = PetAction.JUMP_UP;
				} else {
					petAction = PetAction.STAND_BY;
				}
				
			}
		}
		
		return petAction;
	}
	
	// Points the pet along its velocity.
	public virtual void  UpdateEulerAngles ()
	{
		// Generate new EulerAngle euch time.
		int offsetX = (int)(velocity.x*10);
		// Velocity is scaled by 10 and truncated, so speeds under 0.1 collapse to 0; the 0.001
		// offset below keeps the look target from equalling the position.
		int offsetY = (int)(velocity.y*10);
		
		// Same thing, but for parents (whole Pet's Animation)!
		transform.parent.LookAt(new Vector3((transform.parent.position.x + offsetX), transform.parent.position.y + offsetY + 0.001f, transform.parent.position.z), Vector3.forward);
		
	}
	
	// The same, but EulerAngles does not effect with velocity.
	// Only when sticking to object by contact.
	public virtual void  NormalEulerAngles ()
	{
		pointingToAttach = true;
		collisionPoint = playerInfo.collisionPoint;
		// Generate new EulerAngle euch time.
		int offsetX = (int)((collisionPoint.x - transform.parent.position.x) * 1000);
		int offsetY = (int)((collisionPoint.y - transform.parent.position.y) * 1000);
		
		transform.parent.LookAt(new Vector3((transform.parent.position.x + offsetX), transform.parent.position.y + offsetY, transform.parent.position.z), Vector3.forward); 
		
	}
	
	public virtual void  WebEulerAngles ()
	{
		pointingToAttach = true;
		collisionPoint = playerInfo.webPosition;
		
		Vector3 webPos = playerInfo.webPosition;
		// Generate new EulerAngle euch time.
		int offsetX = (int)((webPos.x - transform.parent.position.x) * 1000);
		int offsetY = (int)((webPos.y - transform.parent.position.y) * 1000);
		
		transform.parent.LookAt(new Vector3((transform.parent.position.x + offsetX), transform.parent.position.y + offsetY, transform.parent.position.z), Vector3.forward); 
	}
	
	/// <summary>
	/// Repeats the field defaults; the array starts with 6 null entries until filled in the
	/// Inspector.
	/// </summary>
	public PetAnimation ()
	{
		boxIndex = 1;
		lastBoxIndex = 1;
		frameSpeed = 0.5f;
		row = 1;
		column = 1;
		animationInfo = new AnimationInfo[6];
	}
}
