using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

[Serializable]
public class PlayerInfo : MonoBehaviour{
#region Important Variables

	//Initial Variables
	public bool hasControl = true;		//Can the player control the ball
	public bool godMode = false;
	public bool deathRestart = true;
	public GameplayInfo gameplayInfo;
	public LevelCompletion levelCompletion;
	public bool modeReplay = false;

	//Others
	public AudioClip jump1;
	public AudioClip jump2;
	public AudioClip jumpAgain1;
	public AudioClip jumpAgain2;
	public AudioClip jumpUhu1;
	public AudioClip jumpUhu2;
	public AudioClip jumpUp1;
	public AudioClip jumpYeah1;
	public AudioClip jumpYupi1;
	public AudioClip jumpBig1;
	public AudioClip jumpGoldy1;
	public AudioClip jumpGoldy2;
	public AudioClip jumpRingo1;
	public AudioClip jumpRingo2;
	public AudioClip jumpStarkey1;
	public AudioClip jumpStarkey2;
	public AudioClip jumpFrozy1;
	public AudioClip sliding1;
	public AudioClip sliding2;
	public AudioClip jumpNemy1;
	public AudioClip jumpNemy2;
	public AudioClip jumpOscar1;
	public AudioClip jumpOscar2;
	public AudioClip jumpBoing1;
	public AudioClip jumpBoing2;
	public AudioClip impulseSound1;
	public AudioClip impulseSound2;

	public AudioClip boingSound;

	public AudioClip morteAh1;
	public AudioClip morteAh2;
	public AudioClip morteAh3;
	public AudioClip morteAh4;
	public AudioClip morteFall1;
	public AudioClip morteFall2;
	public AudioClip morteSpikes1;
	public AudioClip morteEletric1;
	public AudioClip morteSaw1;
	public AudioClip morteMimic1;
	public bool freezeFlyDeath = false;

	// Chave -> Intancia arquivos e variaveis importantes
	public GameObject gameInfoPrefab;

	//Time Fix
	public float myFixedDeltaTime;
	public float myFixedTime;
	public float myLastFixedTime;
	public float baseMultiplier = 760;	//Standard relative speed to 1 ms in a 50ms scenario (20hz)
	
	//Jump Modes
	public JumpDirectionMode jumpDirectionMode;
	public float moveDirection;
	
	//BugFixes
	public bool correctCollisionBug = false;
	
	//Player's death in general
	public bool deathAlert = false;
	public bool isDead = false;

	//Map
	public GameObject map;
	
	//Gameplay Options
	public int dotMarkCount = 10;	//Total circles to mark jump path
	public int dotMarkDistance = 10;	//Distance in frames (relative to original framerate in 20 hz) between each circle in predicted jump path
	
	//Checkpoint
	public Transform lastCheckpoint;
	
	//PowerUp Stuff
	public float adhesiveBubble = 0f;	//Bubble timer

	// Entradas
	public ControlMode controlMode;	// Self Explanatory
	
	//The Boxes
	public BoxType boxType;
	private BoxType lastBoxType;
	public int boxIndex = 0;			//Which box is the ball normally
	public BoxInfo[] boxInfo = new BoxInfo[6];		//All Boxes
	public int clickBoxSize = 30;		//Percentual size of the click box WHERE THE GAME DIVIDES THE ACTION FROM JUST SHOWING DOTS RESPONSIBLE FOR AIMING
	public bool isClicking = false;
	private bool isClickingBox = false;
	public bool isDoubleJumping = false;
	public Vector3 collisionPoint;
	public int contactPoints;
	public int validContactPoints;
	private int contactObjects;
	private Vector3 contactPointPosition;
	public float minContactDistance = 0.25f;
	private float jumpForce = 50f;		//Force Amount added to the ball
	public float jumpForceMultiplier =1.5f;
	public float forceMultiplier = 450;
	
	//Forces
	private float forceX;
	private float forceY;
	private float screenForceX;
	private float screenForceY;
	
	//Magnetic Box
	public Adhesive adhesive;
	public float lastJumpTime;
	public Movement attachedMovement;
	public Vector3 originalPos;
	
	//Effects
	public PetAnimation petGraphics;
	public ReplayRecorder replayInfo;
		
	public bool isMovingCamera = false;
	public Vector2 startCameraClick;
	
	public MimicInfo[] todosMimicos;
	
	//STUPID CHECKS
	public int groundedState;
	public int maxGroundedState = 5;
	
#endregion

#region GUI And Map

	//GUI and Map
	public int adjDotX = -4;
	public int adjDotY = -4;
	public int adjCircleX = -5;
	public int adjCircleY = -10;
	
	public int adjTextureCircleX = -5;
	public int adjTextureCircleY = -10;
	public int adjTextureCursorX = -5;
	public int adjTextureCursorY = -10;
	
	public int adjArrowX = -5;
	public int adjArrowY = -10;
	
	public Texture arrowTexture;
	public Texture circleTexture;
	public Texture cursorTexture;
#endregion

#region Deaths

	//Colisoes e mortes
	public UnityScript.Lang.Array touchedList = new UnityScript.Lang.Array();
	public Vector3 deathPosition;
	public Vector3 deathEulerAngles;
	public bool deadByFly = false;
	public bool deadByShock = false;	
	public bool freezeDeath = false;
	public float deathWaitTime = 2;
	public int maxDeaths = 1;
	public float lastValidTouchTime;
	public float maxTouchlessTime = 4;
	public bool isCheckingLockDeath;
	public float minMoveLock = 0.01f;

#endregion

#region Web
	
	//Web
	public Rigidbody webJoint;
	private Rigidbody[] curJoints;
	public Transform webGraphics;
	private Transform curWebGraphics;
	public Transform cutTrailPrefab;
	private Transform curCutTrail;
	public bool isSpiderWeb = false;
	public Vector3 webPosition;
	public float webLength;
	public float webRange = 4;
	public int webNodes = 5;
	public float nodeDistance = 0.5f;
	public float minWebUpdateTime = 0.1f;
	public float lastWebUpdateTime;
	public float webJumpForce = 0.5f;
	
#endregion

	//Camera Stuff
	private Camera theCamera;
	
	//Mouse Stuff
	public Vector3 lastMousePos;
	
#region Left Over's Pandora's Box

	//Float Box
	public bool isFloating;

	//Camera Drag
	public Vector2 cameraDrag = new Vector2();
	public int cameraDragSize = 40;
	public float minCameraDrag = 5;
	public float cameraDamping = 0.95f;	

	//Jump Show
	public bool showJump = true;
	public float showJumpFirstDelay = 1;	// Delay before you can throw your initial arrow
	public float showJumpDelay = 1;
	public float showJumpNext;
	public Transform showJumpPrefab;
	public Transform showJumpDummy;
	public float showJumpDummyLife = 2.0f;
	public bool isShowingJump = false;
	

	public float forceMultiplyerX = 1; 
	public float forceMultiplyerY = 1;

#endregion

	//Start
	public virtual void Start(){
		map = GameObject.Find("Map");
		petGraphics = GameObject.Find("Pet").GetComponent< PetAnimation >();

		//Chave: Chama Arquivos e variaveis importanttes
		GameObject gameInfo;
		// GameInfo is created once and then found by name, so it is reused if it already exists in
		// the scene.
		if( GameObject.Find("GameInfo") == null ){
			gameInfo = Instantiate(gameInfoPrefab, new Vector3(transform.position.x, transform.position.y, -15), transform.rotation) as GameObject;
			gameInfo.name = "GameInfo";
		}
		
		GameObject gameInfoGlob = GameObject.Find("GameInfo");
		levelCompletion = gameInfoGlob.GetComponent< LevelCompletion >();
		gameplayInfo = gameInfoGlob.GetComponent< GameplayInfo >();
		
		modeReplay = gameplayInfo.modeReplay;	
		
		originalPos = transform.position;
		
		//Treats the boxes information
		UpdateBoxInfo();	
		
		//Apply changes to the starting box type
		boxType = FixStartingPet();
		
		// God mode only works in the editor and is always off in builds.
		if(Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
			godMode = false;
			
		// This turns the percentage into a width in the 480-wide frame that CheckBoxClick scales to
		// the screen: 30% gives 144, 288 pixels on a 960-wide screen. At 100 or more it becomes
		// twice the screen width, so the box covers the whole screen.
		if(clickBoxSize<100)
			clickBoxSize = 480*clickBoxSize/100;
		else
			clickBoxSize = Screen.width * 2;
			
		todosMimicos = FindObjectsOfType(typeof(MimicInfo)) as MimicInfo[];
		
		Vector3 aVelocity = GetComponent<Rigidbody>().angularVelocity;
		aVelocity.z = 1;

		GetComponent<Rigidbody>().angularVelocity = aVelocity;

	}

#region FixedUpdate and Update
	//FixedUpdate
	public virtual void FixedUpdate(){

		myFixedDeltaTime = Time.fixedDeltaTime;
		// This is the real time between two FixedUpdate calls, not the configured step; the force
		// scale above is built from it.
		myFixedTime = Time.fixedTime - myLastFixedTime;
		myLastFixedTime = Time.fixedTime;
		
		// The force scale grows with the fixed step, and faster than linearly: a 0.02 s step gives
		// 0.02*(100+6) = 2.12, times 760 = 1611; a 0.05 s step gives 0.05*(100+15) = 5.75, times
		// 760 = 4370. On the first step myLastFixedTime is still 0, so the whole elapsed fixed
		// time is used.
		float forceScale = myFixedTime * (100+(myFixedTime*300) );

		forceMultiplier = baseMultiplier*forceScale;
		

		// WebCut runs before lastBoxType is updated, so DeleteWeb's guard still sees SPIDER as the
		// previous type and removes the web.
		if(lastBoxType != boxType){
			Debug.Log("Pet changed from "+lastBoxType+" to "+boxType);

			//Deletes Web if changing from Web Box
			if(lastBoxType == BoxType.SPIDER)
				WebCut();
			
			lastBoxType = boxType;
		}
		

		//If alive and with control
		if(!isDead  && hasControl){
			// Get Box Atributtes from BoxInfo -> Each prefab must have one.
			//Force with which the arrow will go to the ball
			UpdateBoxInfo();

			//Update adhesiveBubble if ADHESIVE_BUBBLE is on (If it's zero, BUBBLE is off)
			float curBubble = adhesiveBubble;
			// The bubble timer is cleared every step and restored only in the BUBBLE branch, so
			// switching to any other box drops the remaining time.
			adhesiveBubble = 0;
			
			//PAPER Box
			if(boxType == BoxType.PAPER){
				// Double Jump
				UpdatePaperBox();
			}
			
			//METAL Box
			if(boxType == BoxType.METAL){
				UpdateMetalBox();
			}

			//RUBBER Box
			else if(boxType == BoxType.RUBBER){
				UpdateRubberBox();
			}

			//ICE Box
			else if(boxType == BoxType.ICE){
				UpdateIceBox();
			}

			//ADHESIVE Box
			else if(boxType == BoxType.ADHESIVE){
				UpdateAdhesiveBox();
			}

			//ZERO_GRAVITY Box
			else if(boxType == BoxType.ZERO_GRAVITY){
				UpdateZeroGravityBox();
			}

			//BUBBLE Box
			else if(boxType == BoxType.BUBBLE){
				//Resgata tempo de Bolha
				adhesiveBubble = curBubble;
				
				// While the bubble timer runs the pet sticks like the adhesive box; once it
				// reaches zero a small constant upward push is applied instead.
				if(adhesiveBubble > 0){
					//Get Drag and Mass from ADHESIVE Box
					//STAY IN BUBBLE MODE!
					UpdateAdhesiveBox();
					
				} else {
					
					rigidbody.AddForce(new Vector3(0,7,0));
					
					//Get Drag and Mass from METAL Box, stay in BUBBLE sub mode but without the effect
					UpdateMetalBox();
				}
			}
			
			//SPIDER_WEB Box
			if(boxType == BoxType.SPIDER){
				//If Weber is active
				UpdateAdhesiveBox();
				
				if(isSpiderWeb == true)
					UpdateSpiderBox();
			
			} else {
				// Deletes Web if nolonger is a WebBox
				if(isSpiderWeb == true){
					DeleteWeb();
					
					isSpiderWeb = false;
				}
			}
			
			// FLOAT
			if(boxType == BoxType.FLOAT){
				UpdateFloatBox();
			}
		
			//Detects Click
			if(!levelCompletion.showResultsScreen && !levelCompletion.showOptionsScreen)
				CheckInputClick();
				
			// Groundedness State
			if (validContactPoints > 0) {
				if (groundedState < maxGroundedState)
					groundedState = maxGroundedState;
			}
			else if (groundedState > 0)
				groundedState-=1;

			//Resets
			contactPoints = 0;
			validContactPoints = 0;
			contactObjects = 0;
			adhesive.attachedTo = null;
			attachedMovement = null;
		}
		else if (boxType != BoxType.ZERO_GRAVITY && !freezeFlyDeath){
			GetComponent<Rigidbody>().angularDrag = 20;
			GetComponent<Rigidbody>().drag = 0.05f;
			GetComponent<Rigidbody>().useGravity = true;
		}

	}		
	
	//Update
	public virtual void Update(){
	
		// This starts a coroutine every frame. The isCheckingLockDeath flag inside makes all but
		// one of them return at once.
		if(!isDead){
			
			//Checks for locking (never attaining touch) 
			StartCoroutine(CheckForLockingDeath());
		}
		
		
	}
	
	//LateUpdate
	public virtual void LateUpdate(){

		//Keep alive stuff
		if(isDead){
			if(boxType != BoxType.ZERO_GRAVITY && !freezeFlyDeath)
				rigidbody.useGravity = true;
				
			FreezeDeath();
			
		} else {
			//Round Rotation 
			RoundRotation();
			
			if(deathAlert)
				deathAlert = false;
		}
	}

#endregion

#region Collision

	//Collision Stuff
	//OnCollisionStay
	public virtual void OnCollisionStay(Collision collision){
	
		//Adhesive calculations
		CheckCollision(collision);
		
		//Gets point of collision
		collisionPoint = collision.contacts[0].point;

		//Deaths
		bool scoreTouch = true;
		// Each object is scored only on its first touch. Every new object cuts the score to 94%,
		// truncated: 1000 becomes 940, then 883.
		for(var i=0; i < touchedList.length ; i++)
			if(collision.gameObject == touchedList[i])
				scoreTouch = false;
		
		if(scoreTouch && !levelCompletion.showResultsScreen){
			levelCompletion.scoreInfo.finalScore = (int)(levelCompletion.scoreInfo.finalScore*0.94f);
			touchedList.Push(collision.gameObject);
			levelCompletion.scoreInfo.touchCount = levelCompletion.scoreInfo.touchCount+1;
		}
	}
	
	//OnCollisionEnter
	public virtual void OnCollisionEnter(Collision collision){
		//Gets collision information
		CheckCollision(collision);
	}
	
	//CheckCollision
	public virtual void CheckCollision(Collision collision){
	
		//First, check all contact points and deal with collisions on the side
		foreach (ContactPoint contact in collision.contacts) {
			contactPoints += 1;
			
			contactPointPosition = contact.point;
	
			//If not in range of the base, ignores it
			if(contactPointPosition.y < transform.localPosition.y-minContactDistance){
				validContactPoints +=1;
			}
		}
		
		//Update lastValidTouch
		if(validContactPoints>0)
			lastValidTouchTime = Time.timeSinceLevelLoad;
			
		//Sets total contact objects
		contactObjects+=1;
		
		//Resets Doublejump when colliding
		if(!correctCollisionBug && contactPoints>0)
			isDoubleJumping = false;
		
		else if (correctCollisionBug && validContactPoints > 0)
			isDoubleJumping = false;
		
		//Sets Adhesive targets
		adhesive.attachedTo = collision.transform;
			
		//Gets movement componnent
		if(adhesive.attachedTo != null)
			attachedMovement = adhesive.attachedTo.gameObject.GetComponent(typeof(Movement)) as Movement;
		
	}

#endregion

#region Boxes
	
	//FixStartingPet
	public virtual BoxType FixStartingPet(){
		
		//Return the starting boxtype for the pet (For Debugging)
		return BoxType.METAL;
	}
	
	//FreezeDeath
	public virtual void FreezeDeath(){
	}
	
	//Death
	public virtual IEnumerator Death(Vector3 killerPosition, bool flyDeath, bool eletricDeath, bool thornDeath, bool sawDeath, bool mimicDeath){
		
		//Ignored in god mode
		if(!godMode){
			
			//Death
			if(flyDeath){
				freezeDeath = true;
				deathPosition = transform.position;
				deathEulerAngles = transform.eulerAngles;
				
				if(!isDead)
					deadByFly = true;
				
			}

			//Instakill by eletric
			if(eletricDeath){
				freezeDeath = true;
				
				if(!isDead)
					deadByShock = true;
			}
			
			
			//Rubber pet standing by is safe from non-fly deaths
			bool rubberStandBySafe = false;
			// A RUBBER pet in STAND_BY survives every death except a fly death.
			if(!flyDeath && boxType == BoxType.RUBBER && petGraphics.petAction == PetAction.STAND_BY)
				rubberStandBySafe = true;

			if(!rubberStandBySafe){
				// isDead is set before the wait below, so repeated kills during the death
				// animation are ignored and each death is counted once.
				if(!isDead){

					isDead = true;
					isClicking = false;
					WebCut();

					AudioClip mySound = null;
					
					// Choose your death sound with a uniform probability
					float myChosenSound = Random.Range(0,1f);
					if(eletricDeath){
						mySound = morteEletric1;
						deathWaitTime = 1.5f;
					}
					else if(flyDeath){
						if(myChosenSound < 0.5f)
							mySound = morteFall1;
						else
							mySound = morteFall2;
						
						deathWaitTime = 2.5f;

					} else if (thornDeath){
						if(myChosenSound < 0.2f)
							mySound = morteAh1;
						else if (myChosenSound < 0.4f)
							mySound = morteAh2;
						else if (myChosenSound < 0.6f)
							mySound = morteAh3;
						else if (myChosenSound < 0.8f)
							mySound = morteAh4;
						else 
							mySound = morteSpikes1;
						
						deathWaitTime = 1.5f;

					} else if (sawDeath){
						if(myChosenSound < 0.2f)
							mySound = morteAh1;
						else if (myChosenSound < 0.4f)
							mySound = morteAh2;
						else if (myChosenSound < 0.6f)
							mySound = morteAh3;
						else if (myChosenSound < 0.8f)
							mySound = morteAh4;
						else 
							mySound = morteSaw1;
						
						deathWaitTime = 1.5f;
						

					} else if (mimicDeath){
						if(myChosenSound < 0.2f)
							mySound = morteAh1;
						else if (myChosenSound < 0.4f)
							mySound = morteAh2;
						else if (myChosenSound < 0.6f)
							mySound = morteAh3;
						else if (myChosenSound < 0.8f)
							mySound = morteAh4;
						else 
							mySound = morteMimic1;
						
						deathWaitTime = 1.5f;

					} else {
						if(myChosenSound < 0.3f)
							mySound = morteAh1;
						else if (myChosenSound < 0.5f)
							mySound = morteAh2;
						else if (myChosenSound < 0.7f)
							mySound = morteAh3;
						else
							mySound = morteAh4;

							deathWaitTime = 1.5f;						
					}
					
					print("Clipe: "+mySound);
					
					if(mySound){
						gameObject.audio.volume = GameplayInfo.effectsVolume;
						gameObject.audio.PlayOneShot(mySound);
					}
					
					
					//Scoring Shit
					PlayerPrefs.SetInt("PetItOut.totalDeaths", PlayerPrefs.GetInt("PetItOut.totalDeaths", 0) + 1);
					
					if(eletricDeath)
						PlayerPrefs.SetInt("PetItOut.eletricDeaths", PlayerPrefs.GetInt("PetItOut.eletricDeaths", 0) + 1);
						
					if(flyDeath)
						PlayerPrefs.SetInt("PetItOut.flyDeath", PlayerPrefs.GetInt("PetItOut.flyDeath", 0) + 1);
				
					if(thornDeath)
						PlayerPrefs.SetInt("PetItOut.thornDeath", PlayerPrefs.GetInt("PetItOut.thornDeath", 0) + 1);
					
					if(sawDeath)
						PlayerPrefs.SetInt("PetItOut.sawDeath", PlayerPrefs.GetInt("PetItOut.sawDeath", 0) + 1);
				
					if(mimicDeath)
						PlayerPrefs.SetInt("PetItOut.mimicDeath", PlayerPrefs.GetInt("PetItOut.mimicDeath", 0) + 1);
		
				
					//Animation if the death is not by implacable force!
					if(!flyDeath){
						// The pet is thrown back against its own motion, scaled by 100 and clamped
						// to ±300 per axis. A velocity of (2,-5,0) gives a force of (-200,300,0).
						// Rotation and velocity are zeroed first, so only this force moves it.
						Vector3 newV = rigidbody.velocity*(-100);
						if(newV.x>300)newV.x=300;
						else if(newV.x< -300)newV.x= -300;
						if(newV.y>300)newV.y=300;
						else if(newV.y< -300)newV.y= -300;
						if(newV.z>300)newV.z=300;
						else if(newV.z< -300)newV.z= -300;
						
						transform.eulerAngles = new Vector3(0,0,0);
						rigidbody.velocity = new Vector3(0,0,0);
						rigidbody.angularVelocity = new Vector3(0,0,0);
					
						rigidbody.AddForce(newV);
					}
					// deathWaitTime was chosen above by death type, so the respawn delay follows
					// the kind of death.
					yield return new WaitForSeconds(deathWaitTime);
					
					//Detects pet mode
					if(!deathRestart){
					
						//FreezeDeath
						isDead = false;
						deadByFly = false;
						freezeDeath = false;
						
						transform.eulerAngles = new Vector3(0,0,0);
						rigidbody.velocity = new Vector3(0,0,0);
						rigidbody.angularVelocity = new Vector3(0,0,0);
	
						transform.position = originalPos;
						
						if(!levelCompletion.showResultsScreen){
							levelCompletion.scoreInfo.finalScore = (int)(levelCompletion.scoreInfo.finalScore*0.96f);
							levelCompletion.scoreInfo.deathCount = levelCompletion.scoreInfo.deathCount+1;
						}
						
					} else {
	
						//FreezeDeath
						isDead = false;
						deadByFly = false;
						freezeDeath = false;
					
						// A full restart reloads the level. Replay mode is switched off first so
						// the reload plays normally.
						GameObject.Find("GameInfo").GetComponent< GameplayInfo >().modeReplay = false;
						Application.LoadLevel(Application.loadedLevel);
					}
				}
			}
		}
	}
	
	//CheckForLockingDeath
	public virtual IEnumerator CheckForLockingDeath(){

		if(!isCheckingLockDeath){
			isCheckingLockDeath = true;

			// The pet is locked when it has moved less than minMoveLock on both axes and touches
			// nothing, so a pet resting on the ground or moving slowly is not killed.
			float x = transform.position.x, y = transform.position.y;
			
			//Waits for pet to attempt moving
			yield return new WaitForSeconds(maxTouchlessTime);
		
			float boundX = transform.position.x, boundY = transform.position.y;
			if(contactPoints == 0 && boundX < x+minMoveLock && boundX > x-minMoveLock &&
			   boundY < y+minMoveLock && boundY > y-minMoveLock){
				StartCoroutine(Death (transform.position, false, false, false, false, false));
				// Cleared after a lock death too; a dying pet starts no new check until it is alive.
				isCheckingLockDeath = false;
			} else {
				isCheckingLockDeath = false;
			}

			//Rest
			yield return new WaitForSeconds(0.2f);
		}
	}

	//RoundRotation
	public virtual void RoundRotation(){
	}
	
	
	//UpdateBoxInfo
	public virtual void UpdateBoxInfo(){
		//Updates boxInfo info on controller for fast access
		if(!isDead){
			//Updates box indexes
			if(boxType == BoxType.PAPER)
				boxIndex = 0;
			
			if(boxType == BoxType.METAL)
				boxIndex = 1;
			
			if(boxType == BoxType.RUBBER)
				boxIndex = 2;
			
			if(boxType == BoxType.ICE)
				boxIndex = 3;
			
			if(boxType == BoxType.ADHESIVE)
				boxIndex = 4;
			
			if(boxType == BoxType.ZERO_GRAVITY)
				boxIndex = 5;
			
			if(boxType == BoxType.BUBBLE)
				boxIndex = 6;
		
			if(boxType == BoxType.SPIDER)
				boxIndex = 7;
			
			if(boxType == BoxType.FLOAT)
				boxIndex = 8;
			
			if(boxType == BoxType.TENTH)
				boxIndex = 9;
			
			if(boxType == BoxType.ELEVENTH)
				boxIndex = 10;
			
			if(boxType == BoxType.TWELFTH)
				boxIndex = 11;		
			
			//Updates BoxInfo
			jumpForce = boxInfo[boxIndex].jumpForce * jumpForceMultiplier;
			rigidbody.mass = boxInfo[boxIndex].mass;
			rigidbody.drag = boxInfo[boxIndex].drag;
			rigidbody.angularDrag = boxInfo[boxIndex].angularDrag;
			rigidbody.useGravity = boxInfo[boxIndex].useGravity;
			
			// A BUBBLE box with time left on the bubble takes the physics of boxInfo[4], the
			// ADHESIVE entry. Mass and drag set just above are overwritten.
			if(boxType == BoxType.BUBBLE && adhesiveBubble > 0){
				collider.material = boxInfo[4].physicMaterial;
				rigidbody.mass = boxInfo[4].mass;
				rigidbody.drag = boxInfo[4].drag;
				rigidbody.angularDrag = boxInfo[4].angularDrag;
				rigidbody.useGravity = boxInfo[4].useGravity;
			} else {
				collider.material = boxInfo[boxIndex].physicMaterial;
			}
			
			//Pega render na box inicial
			((Renderer)this.gameObject.GetComponentInChildren(typeof(Renderer))).material = boxInfo[boxIndex].material;
		}
	}

	//UpdatePaperBox
	public virtual void UpdatePaperBox(){
	}
	
	//UpdateMetalBox
	public virtual void UpdateMetalBox(){
	}

	//UpdateRubberBox
	public virtual void UpdateRubberBox(){
	}
	
	//UpdateIceBox
	public virtual void UpdateIceBox(){
	}
	
	//UpdateSpiderBox
	public virtual void UpdateSpiderBox(){
		UpdateSpiderWeb();
	}
	
	//UpdateSpiderWeb
	public virtual void UpdateSpiderWeb(){
		//If short webstring, cut it
		if(webLength<0.3f){
			WebCut();
		}
		
		//Web stuff
		if(isSpiderWeb){
			if(contactPoints>0 && isSpiderWeb)
				WebCut();

			//Updates graphics
			if(curWebGraphics != null && curJoints.Length > 0){
				webPosition = curJoints[0].transform.position;
				curWebGraphics.position = new Vector3((transform.position.x+webPosition.x)/2, (transform.position.y+webPosition.y)/2, transform.position.z);
				curWebGraphics.LookAt(webPosition);
				
				float newScaleZ = Vector3.Distance(transform.position, webPosition);
				curWebGraphics.localScale = new Vector3(curWebGraphics.localScale.x, curWebGraphics.localScale.y, newScaleZ);
			}
		}

		//Update Camera Point (CutTrail)
		if(curCutTrail != null){
			// The cut trail follows the mouse at 5 units past the near clip plane.
			Vector3 camPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,(theCamera.nearClipPlane+5) ));
			curCutTrail.position = camPos;
		}
		
	}
	
	//WebJump
	public virtual void WebJump(){
		Debug.Log("WEB CUT()");
		WebCut();	
		// Leaving a web launches the pet with the aim force scaled by webJumpForce, 0.5 by
		// default, so half strength.
		Jump(screenForceX*webJumpForce, screenForceY*webJumpForce);
	}
	
	//WebCut
	public virtual void WebCut(){
		DeleteWeb();
		
		isSpiderWeb = false;
	}
	
	//WebThrow
	public virtual void WebThrow(){
		Debug.Log("Throw Web!");
		
		//Fire RayCast Forward
		RaycastHit webInfo = new RaycastHit();
		if(Physics.Raycast(transform.position, new Vector3(screenForceX, screenForceY, 0), out webInfo, webRange)){
			
			//Fire Raycast Until hit and no disable the collider
			//Backup Layer
			if(webInfo.collider.name == "webBlocker")
				return;
			
			int stopTest = 20;
			// Hits on the pet's own collider or on triggers are skipped. The hit object is moved
			// to layer 2, which Unity's default raycast ignores, and the ray is cast again from
			// the hit point with the remaining range. This is tried at most 20 times.
			while(webInfo.collider == gameObject.collider || webInfo.collider.isTrigger == true)
			{
				
				//Return and remove last webbed path it does... it's not webbable
				if(webRange-(Vector3.Distance(transform.position,  webInfo.point)) <= 0)
					return;
			
				//Disable collider
				webInfo.collider.gameObject.layer = 2;
				
				//Fire Raycast Again
				int ignoreRaycastMask = 4;
				if(Physics.Raycast(webInfo.point, new Vector3(screenForceX, screenForceY, 0), out webInfo, (webRange-Vector3.Distance(transform.position,  webInfo.point)), ~ignoreRaycastMask))
					Debug.Log("Retrying Web Throw");
				else
					return;
					
				stopTest -= 1;
				if(stopTest == 0)
					return;
			}
			
			Debug.Log("Web Hit!");
			isSpiderWeb = true;
			
			webPosition = webInfo.point;
			webLength = Vector3.Distance(transform.position,  webPosition);
			
			AddWeb(webInfo.collider.transform);
		}
	}
	
	//AddWeb
	public virtual void AddWeb(Transform attParent){
		//Calc nodes
		webNodes = (int)(webLength / nodeDistance);

		//Creates a joint list
		curJoints = new Rigidbody[webNodes];
		
		Vector3 curWebPos = webPosition;
		curWebPos.z = 0.1f;
		for(var i=0; i < curJoints.Length; i++){

			//Instantiates the joint and changes the nessesaries
			curJoints[i] = Instantiate(webJoint, curWebPos, Quaternion.identity) as Rigidbody;
			// The first node is parented to the object that was hit and frozen in x and y, so it
			// holds the web and follows that object.
			if(i == 0){
				curJoints[i].transform.parent = attParent;
				curJoints[i].constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
			}
			
			if(i>0){
				HingeJoint hJoint = curJoints[i].gameObject.AddComponent< HingeJoint >();
				hJoint.connectedBody = curJoints[i-1];
				hJoint.axis = Vector3.forward;
			}

			//Connect the end of the thread to the player
			if(i == curJoints.Length-1){
				HingeJoint pJoint = gameObject.AddComponent< HingeJoint >();
				pJoint.connectedBody = curJoints[i];
				pJoint.axis = Vector3.forward;
				pJoint.anchor = transform.InverseTransformPoint(curJoints[i].transform.position);
			}
			

			//Sets the next web oscilating dot on the scene
			if(i < curJoints.Length-1){
				
				//Get the difference
				curWebPos -= (webPosition - transform.position)/webNodes;
				curWebPos.z = 0.1f;
			}
		}

		//Craetes graphics object
		curWebGraphics = Instantiate(webGraphics, new Vector3((transform.position.x+webPosition.x)/2, (transform.position.y+webPosition.y)/2, transform.position.z), Quaternion.identity) as Transform;
		curWebGraphics.LookAt(webPosition);
	}

	//DeleteWeb
	public virtual void DeleteWeb(){
		// This does nothing unless the current or previous box is SPIDER. Callers on a box change
		// rely on lastBoxType not being updated yet.
		if(boxType != BoxType.SPIDER && lastBoxType != BoxType.SPIDER)
			return;
		
		Debug.Log("DELETE WEB");
		
		if(curWebGraphics)
			Destroy(curWebGraphics.gameObject);

		if(this.gameObject.GetComponent(typeof(HingeJoint)))
			Destroy((HingeJoint)this.gameObject.GetComponent(typeof(HingeJoint)));
		
		if(curJoints!=null && curJoints.Length > 0){
			// Nodes are destroyed from the pet end back to the anchor, and the array is then
			// emptied so UpdateSpiderWeb's Length check sees no web.
			for(var i=curJoints.Length-1; i >= 0; i--){
				Destroy(curJoints[i].gameObject);
			}
			curJoints = new Rigidbody[0];
		}
	}
	
	//UpdateFloatBox
	public virtual void UpdateFloatBox(){
		// Touching ground always ends floating, so floating has to be switched on again in the
		// air.
		if(groundedState>0){
			isFloating = false;
			rigidbody.useGravity = true;
		}
		
		if (isFloating == true)
			rigidbody.useGravity = false;
		
		else
			rigidbody.useGravity = true;
	}
	
	//UpdateAdhesiveBox
	public virtual void UpdateAdhesiveBox(){
		// For adhesive.jumpBuffer seconds after a jump, contacts do not stick. Without this the
		// pet would be frozen on the surface it is leaving. After that, any contact stops it and
		// turns off gravity.
		if(Time.timeSinceLevelLoad > lastJumpTime + adhesive.jumpBuffer){
			if(contactPoints > 0 ){
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				rigidbody.useGravity = false;
			}
		}
	}
	
	//UpdateZeroGravityBox
	public virtual void UpdateZeroGravityBox(){
	}

#endregion

#region Input

	//CheckInputClick
	public virtual void CheckInputClick(){
	
		//Verifica se está clicando
		if( (Input.GetButton("Click") || Input.GetButtonDown("Click")) &&
				( Input.mousePosition.x <= (Screen.width-Screen.height*0.1f) || Input.mousePosition.y <= (Screen.height*0.75f) ) &&		//Buttons
				( Input.mousePosition.x >= (Screen.width*0.2f) || Input.mousePosition.y <= (Screen.height*0.75f) ) &&		//Buttons
			Input.mousePosition.y <= (Screen.height*0.8f) )	//Timer
			{
			
			isClicking = true;
			
			//Does normal stuff only if dont have camera touch control
			if(!isMovingCamera){
			
				//Dot Click Controls! (It must be here)
				if(controlMode == ControlMode.CLICKSTICK || controlMode == ControlMode.CLICKTARGET)
				{
					isClicking = true;
					isClickingBox = true;
					
				} else if(CheckBoxClick() || isClickingBox) {
					isClicking = true;
					isClickingBox = true;
				} else {
					
					isMovingCamera = true;
					startCameraClick = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				}
			} else {
				//Happens on clickbox, not clicking at the dots (On hybrid)(Used for Camera)
				
				float camX = -(Input.mousePosition.x - startCameraClick.x)/cameraDragSize / Screen.width*480;
				float camY = -(Input.mousePosition.y - startCameraClick.y)/cameraDragSize / Screen.height*320;
				cameraDrag = new Vector2(camX,camY);
			}
			
			// The force points from the mouse toward the screen centre, so dragging left launches
			// right. Its size grows with the distance and with the box's jumpForce.
			forceX = (Screen.width/2-Input.mousePosition.x)*jumpForce;
			forceY = (Screen.height/2-Input.mousePosition.y)*jumpForce;
			
			//Screen Force is calculated pixel per 
			screenForceX = forceX/Screen.width;
			screenForceY = forceY/Screen.height;
			
			// Only the positive side is capped at 1 before scaling. The final clamp to
			// ±forceMultiplier below bounds both sides.
			if(screenForceX > 1)
				screenForceX = 1;
			if(screenForceY > 1)
				screenForceY = 1;
			
			screenForceX *= forceMultiplier*forceMultiplyerX;
			screenForceY *= forceMultiplier*forceMultiplyerY;
			
			if(screenForceX > forceMultiplier)
				screenForceX = forceMultiplier;
			
			if(screenForceX < -forceMultiplier)
				screenForceX = -forceMultiplier;
			
			if(screenForceY > forceMultiplier)
				screenForceY = forceMultiplier;
			
			if(screenForceY < -forceMultiplier)
				screenForceY = -forceMultiplier;
			
			//Spawns Arrow Preview
			if(Time.time > showJumpNext && contactPoints>0 && boxType != BoxType.ZERO_GRAVITY){
				isShowingJump = true;
				showJumpDummy = Instantiate(showJumpPrefab, new Vector3(transform.position.x, transform.position.y-0.1f, 0.1f), transform.rotation) as Transform;
				showJumpDummy.rigidbody.mass = rigidbody.mass;
				showJumpDummy.rigidbody.drag = rigidbody.drag;

				// The preview starts from rest except where Jump keeps the pet's momentum, so its
				// path matches the real jump.
				if(boxType != BoxType.ICE && boxType != BoxType.ZERO_GRAVITY && boxType != BoxType.SPIDER && !isSpiderWeb)
					showJumpDummy.rigidbody.velocity = new Vector3(0,0,0);
				else
					showJumpDummy.rigidbody.velocity = rigidbody.velocity;


				if(boxType == BoxType.BUBBLE)
					showJumpDummy.gameObject.AddComponent< BubbleGravity >();
				
				// The preview takes the force as Jump and CheckForJump will: doubled on two objects,
				// turned by the split modes and by CLICKTARGET.
				Vector3 previewForce = new Vector3(screenForceX, screenForceY,0) * (contactObjects > 1 ? 2 : 1);
				if(jumpDirectionMode == JumpDirectionMode.SPLIT_HORIZONTAL || jumpDirectionMode == JumpDirectionMode.SPLIT_ALL)
					previewForce.x = -previewForce.x;
				if(jumpDirectionMode == JumpDirectionMode.SPLIT_VERTICAL || jumpDirectionMode == JumpDirectionMode.SPLIT_ALL)
					previewForce.y = -previewForce.y;
				if(controlMode == ControlMode.CLICKTARGET)
					previewForce = -previewForce;
				showJumpDummy.rigidbody.AddForce(previewForce);
				
				Destroy(showJumpDummy.gameObject, showJumpDummyLife);
				showJumpNext = Time.time+showJumpDelay;
			} else if(contactPoints==0 && boxType != BoxType.ZERO_GRAVITY) {
				showJumpNext = Time.time+showJumpFirstDelay;
			}
		} else {
			//Destroy Dummy jump stuff
			isShowingJump = false;
			showJumpNext = Time.time+showJumpFirstDelay;

			//Destroy show jump animations replacing
			if(showJumpDummy){
				Destroy(showJumpDummy.gameObject);
				// This removes at most 9 objects tagged ShowJump per release.
				int showAnimationsKillerCounter = 9; //Protect from possible crashes deleting all animations
				while (showAnimationsKillerCounter > 0){
					showAnimationsKillerCounter -= 1;
					
					GameObject arrowStep = GameObject.FindWithTag("ShowJump");
					
					if(arrowStep){
						// Untagged at once, as Destroy only takes effect at the end of the frame.
						arrowStep.tag = "Untagged";
						Destroy(arrowStep);
					} else {
						break;
					}
				}
				
			}
			
			//Executes normal Jump Stuff
			if(isClicking){
	
				//Camera except on hybrid that uses click to jump, because its almost a touch
				if(isClickingBox && !isMovingCamera)
					CheckForJump();
				else
					isMovingCamera = true;
			}			

			isClicking = false;
			isClickingBox = false;
			
			//Camera Drag Damping
			isMovingCamera = false;
			// A small leftover drag is snapped to zero. A larger one shrinks to 5% per frame with
			// the default damping of 0.95, and a bit more as frame time grows.
			if(CheckInBetween(cameraDrag.x, -minCameraDrag, minCameraDrag) && CheckInBetween(cameraDrag.y, -minCameraDrag, minCameraDrag)){
				cameraDrag = new Vector2(0,0);
				startCameraClick = new Vector2(0,0);
			} else {
				cameraDrag.x = cameraDrag.x * (1-cameraDamping) * (1-Time.deltaTime);
				cameraDrag.y = cameraDrag.y * (1-cameraDamping) * (1-Time.deltaTime);
			}
			
			forceX = 0;
			forceY = 0;
			
		}
	}
	
	//CheckBoxClick
	public virtual bool CheckBoxClick(){
		bool clickBox = false;
		float x = Input.mousePosition.x;
		float y = Input.mousePosition.y;

		UpdateClickBoxSize();
		// The box is clickBoxSize units wide in a 480-wide frame and tall in a 320-high frame,
		// centred on the screen, so it scales with resolution.
		int minX = Screen.width/2-clickBoxSize*Screen.width/480/2;
		int maxX = Screen.width/2+clickBoxSize*Screen.width/480/2;
		
		int minY = Screen.height/2-clickBoxSize*Screen.height/320/2;
		int maxY = Screen.height/2+clickBoxSize*Screen.height/320/2;

		if(CheckInBetween(x, minX, maxX) && CheckInBetween(y, minY, maxY))
			clickBox = true;
		
		return clickBox;
	}

	//UpdateClickBoxSize
	public virtual void UpdateClickBoxSize(){
	}
	
	//CheckForJump
	public virtual void CheckForJump(){

		//Total de pontos de colisao, usado para checar se no inicio do ciclo ele estava grounded
		int hitPoints = 0;

		// validContactPoints is overwritten with every contact, including side ones, for the rest
		// of this step.
		hitPoints = contactPoints;
		validContactPoints = contactPoints;
		
		//This try to double memorized? like, if hit two 
		if (contactObjects > 1)
		{
			screenForceX *= 2;
			screenForceY *= 2;
		}
		
		
		// The order sets priority: leaving a web comes first, then FLOAT toggling (in the air
		// only), ZERO_GRAVITY (always allowed), contact, grounded window, double jump, and finally
		// the web throw.
		if(isSpiderWeb)
			WebJump();

		//Float Mode (Air Fixed)
		else if(boxType == BoxType.FLOAT && hitPoints <= 0){
			if(isFloating){
				isFloating = false;
				rigidbody.useGravity = true;
			} else {
				isFloating = true;
				rigidbody.useGravity = false;
			}
		}

		
		
		//Detects zero gravity behavior
		else if(boxType == BoxType.ZERO_GRAVITY){
			Jump(screenForceX, screenForceY);
		}
		
		//Detects if it's grounded and if have any contactpoints on the collider
		else if( hitPoints > 0 )
		{			
			Jump(screenForceX, screenForceY);

		}

		//Detects if it's grounded but don't have any contactpoints (Hope this doesn't siphes all bugs on the middle, then it'll look bad (OH BOY IT DID)
		else if(groundedState>0){
			Jump(screenForceX, screenForceY);
		}
		//Detects Doublejump
		//If he's not jumping
		//Detects double jump Mode
		else if (boxType == BoxType.PAPER || boxType == BoxType.BUBBLE)
		{
			if(!isDoubleJumping){
				isDoubleJumping = true;
				
				Jump(screenForceX, screenForceY);
			}
			
		} else if(boxType == BoxType.SPIDER && !isSpiderWeb && !(hitPoints > 0)){
			WebThrow();
		}
		
	}

	//Jump
	public virtual void Jump(float screenForceX, float screenForceY){
		JumpSoundEffect();
		
		rigidbody.drag = boxInfo[boxIndex].drag;
		rigidbody.angularDrag = boxInfo[boxIndex].angularDrag;
		
		lastJumpTime = Time.timeSinceLevelLoad;
		
	
		//Zero velocity
		if(boxType != BoxType.ICE && boxType != BoxType.ZERO_GRAVITY && boxType != BoxType.SPIDER && !isSpiderWeb){
			//Resets speed on X and Y axys when it stops
			//Reset original ball velocity to X
			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.velocity = Vector3.zero;
		}

		//Jump Direction Mode
		if(jumpDirectionMode == JumpDirectionMode.SPLIT_HORIZONTAL) {
			
			//Split horizontal
			screenForceX = -screenForceX;
			
		} else if(jumpDirectionMode == JumpDirectionMode.SPLIT_VERTICAL) {
			
			//Split Vertical
			screenForceY = -screenForceY;
			
		} else if(jumpDirectionMode == JumpDirectionMode.SPLIT_ALL) {

			//Split all
			screenForceY = -screenForceY;
			screenForceX = -screenForceX;
		
		}
		
		// CLICKTARGET reverses the direction, so the pet jumps toward the click instead of away
		// from it. This is applied after the split modes, so the two combine.
		if(controlMode == ControlMode.CLICKTARGET){
			screenForceX = -screenForceX;
			screenForceY = -screenForceY;
		}
		
		
		rigidbody.AddForce(screenForceX, screenForceY, 0);
		
		// Clearing the grounded window stops a second jump from being taken from the same ground.
		groundedState = 0;

		if(!levelCompletion.showResultsScreen){
			levelCompletion.scoreInfo.finalScore = levelCompletion.scoreInfo.finalScore - levelCompletion.scoreInfo.jumpScorePenalty;
			levelCompletion.scoreInfo.jumpCount = levelCompletion.scoreInfo.jumpCount+1;
		}
		
		//Sends jumpinfo to all mimics if have any
		for(var i=0; i < todosMimicos.Length ; i++){
			todosMimicos[i].SendMessage("MimicJump", new Vector2(screenForceX,screenForceY), SendMessageOptions.DontRequireReceiver);
		}
	}

	//ImpulseSoundEffect
	public virtual void ImpulseSoundEffect(){
		gameObject.audio.Stop();
		
		//Checks if it has something to play
		AudioClip mySound = null;
		float myChosenSound = Random.Range(0,1f);
		
		if(myChosenSound < 0.5f)
			mySound = impulseSound1;
		
		else
			mySound = impulseSound2;
			
		if(mySound){
			gameObject.audio.volume = GameplayInfo.effectsVolume;
			gameObject.audio.PlayOneShot(mySound);
		}
		
	}

	//BounceSoundEffect
	public virtual void BounceSoundEffect(){
		gameObject.audio.Stop();
		
		//Checks if it has something to play
		AudioClip mySound = null;
		float myChosenSound = Random.Range(0,1f);
		
		mySound = boingSound;
			
		if(mySound){
			gameObject.audio.volume = GameplayInfo.effectsVolume;
			gameObject.audio.PlayOneShot(mySound);
		}
		
	}	

	//JumpSoundEffect
	public virtual void JumpSoundEffect(){
		gameObject.audio.Stop();
		
		//Checks if it has something to play
		AudioClip mySound = null;
		// The first roll decides the group. Below 0.5 a second roll picks from the general clips;
		// from 0.5 to 0.7 a box-specific clip plays; from 0.7 up no sound plays.
		float myChosenSound = Random.Range(0,1f);
		
		//50% chance to play a normal Sound
		if(myChosenSound < 0.5f){
			myChosenSound = Random.Range(0,1f);
			if(myChosenSound < 0.1f)
				mySound = jump1;
			
			else if(myChosenSound < 0.2f)
				mySound = jumpAgain1;
				
			else if(myChosenSound < 0.3f)
				mySound = jumpAgain2;
			
			else if(myChosenSound < 0.4f)
				mySound = jumpUhu1;
			
			else if(myChosenSound < 0.5f)
				mySound = jumpUhu2;
				
			else if(myChosenSound < 0.6f)
				mySound = jumpUp1;
			
			else if(myChosenSound < 0.7f)
				mySound = jumpYeah1;
				
			else if(myChosenSound < 0.8f)
				mySound = jumpYupi1;
				
			else if(myChosenSound < 0.9f && boxType != BoxType.ZERO_GRAVITY)
				mySound = jumpBig1;
				
			else
				mySound = jumpUhu2;
		
		} else {
			//20% chance to play Normal Box effect
			if(myChosenSound < 0.7f){
		
				//Gold Effect if specific box
				myChosenSound = Random.Range(0,1f);
				if(boxType == BoxType.PAPER){
					
					if(myChosenSound < 0.5f)
						mySound = jumpGoldy1;
					
					else
						mySound = jumpGoldy2;
			
				} else if (boxType == BoxType.METAL){

					if(myChosenSound < 0.3f)
						mySound = jumpRingo1;
					
					else if(myChosenSound < 0.6f)
						mySound = jumpRingo2;

					else mySound = jumpYupi1;
					
				} else if (boxType == BoxType.RUBBER){
					
					if(myChosenSound < 0.5f)
						mySound = jumpStarkey1;
					
					else
						mySound = jumpStarkey2;
					
				} else if (boxType == BoxType.ICE){
					
					if(myChosenSound < 0.3f)
						mySound = sliding1;
					
					else if(myChosenSound < 0.6f)
						mySound = sliding2;
					
					else
						mySound = jumpFrozy1;
					
				} else if (boxType == BoxType.ADHESIVE){
					
					if(myChosenSound < 0.5f)
						mySound = jumpNemy1;
				
					else
						mySound = jumpNemy2;
						
				} else if (boxType == BoxType.ZERO_GRAVITY){
					
					if(myChosenSound < 0.5f)
						mySound = jumpOscar1;
					
					else
						mySound = jumpOscar2;
						
				} else if (boxType == BoxType.BUBBLE){
					
					if(myChosenSound < 0.5f)
						mySound = jumpBoing1;
					
					else
						mySound = jumpBoing2;
						
				} else if (boxType == BoxType.SPIDER){
					
					mySound = jumpAgain2;
				
				}
			}
		}
		
		if(mySound){
			gameObject.audio.volume = GameplayInfo.effectsVolume;
			gameObject.audio.PlayOneShot(mySound);
		}
	}
	
	//CheckInBetween
	public virtual bool CheckInBetween(float value, float min, float max){
		//If is smaller than min OR OR greater than max returns false, returns FALSE
		return value <= min || value >= max ? false : true;
	}
#endregion

#region Main
	//Main
	public virtual void Main(){
	}
#endregion
}
