/*
 * Sets up a box that copies the player's jumps. Start fixes its depth, finds PlayerBox and loads
 * mass, drag, gravity use and physic material from the boxInfo entry for its box type. Start also
 * calls UpdateAdhesiveBox for adhesive boxes. MimicJump stores a screen-space force and calls
 * Jump. Jump applies that force only within minDistanceToPlayer of PlayerBox, mirrored on the axes
 * chosen by jumpDirectionMode and fully negated in CLICKTARGET mode.
 */
using UnityEngine;
 
[System.Serializable]

public class MimicInfo : MonoBehaviour {


	public JumpDirectionMode jumpDirectionMode;	
	public bool correctCollisionBug;
	public ControlMode controlMode;
	public BoxType boxType;
	public int boxIndex;
	public BoxInfo[] boxInfo = new BoxInfo[6];
	public bool isClicking;
	bool isClickingBox;
	bool isDoubleJumping;	
	public Vector3 collisionPoint;
	int contactPoints;
	public int validContactPoints;
	int contactObjects;
	Vector3 contactPointPosition;
	public float minContactDistance = 0.25f;	
	float jumpForce = 50f;
	public float jumpForceMultiplier = 1.5f;
	public int forceMultiplier = 450;
	float forceX;
	float forceY;
	float screenForceX;
	float screenForceY;

	public Adhesive adhesive;
	
	public float lastJumpTime;
	public Movement attachedMovement;
	
	public Vector3 originalPos;
	
	public GameObject playerBox;
	public PlayerInfo playerInfo;
	
	public GameObject map;
	public LevelCompletion levelCompletion;
	
	public int minDistanceToPlayer = 6;



	public void Start () {	    
	    playerBox = GameObject.Find("PlayerBox");
	    playerInfo = playerBox.GetComponent<PlayerInfo>();
	    
		var pos = transform.position;
		// z is fixed before originalPos is captured, so originalPos always holds z -0.31.
		pos.z = -0.31f;
		transform.position = pos;

	    originalPos = transform.position;

		UpdateBoxInfo();


		if (boxType == BoxType.ADHESIVE) {
			UpdateAdhesiveBox();
		} 
	}



	public virtual void UpdateBoxInfo () {
		// Maps each BoxType to a fixed index into boxInfo; a type that matches no branch leaves
		// boxIndex at its previous value.
		if (boxType == BoxType.PAPER) { 
			boxIndex = 0;
		}
		
		else if (boxType == BoxType.METAL) {
			boxIndex = 1;	
		}
	
	    else if (boxType == BoxType.RUBBER) {		
			boxIndex = 2;
		}

		else if (boxType == BoxType.ICE) {
			boxIndex = 3;	
		} 
		
		else if (boxType == BoxType.ADHESIVE) {
			boxIndex = 4;
		}
		
		else if (boxType == BoxType.ZERO_GRAVITY) {
			boxIndex = 5;
		}
		
		else if (boxType == BoxType.RUBBER) {
			boxIndex = 6;
		}

		else if (boxType == BoxType.BUBBLE) {	
			boxIndex = 7;
		}

		else if (boxType == BoxType.SPIDER) {	
			boxIndex = 8;
		}
		
		else if (boxType == BoxType.FLOAT) {	
			boxIndex = 9;
		}	
		
		else if (boxType == BoxType.TENTH) {	
			boxIndex = 10;
		}	
		
		else if (boxType == BoxType.ELEVENTH) {	
			boxIndex = 11;
		}
		
		else if (boxType == BoxType.TWELFTH) {	
			boxIndex = 12;
		}					

		// The selected entry drives both the jump and the physics settings; for example, an entry
		// jumpForce of 40 with the default multiplier of 1.5 gives 60.
		jumpForce = boxInfo[boxIndex].jumpForce*jumpForceMultiplier;
	    rigidbody.mass = boxInfo[boxIndex].mass;
	    rigidbody.drag = boxInfo[boxIndex].drag;
	    rigidbody.angularDrag = boxInfo[boxIndex].angularDrag;
	    rigidbody.useGravity = boxInfo[boxIndex].useGravity;
	    collider.material = boxInfo[boxIndex].physicMaterial;

	}



	public virtual void UpdatePaperBox () {
	
	}
	
	
	
	public virtual void UpdateMetalBox () {
		
	}
	

	
	public virtual void UpdateRubberBox () {
		
	}
	

	
	public virtual void UpdateIceBox () {
		
	}
	

	
	public virtual void UpdateAdhesiveBox () {

	// The box is frozen and gravity turned off only after adhesive.jumpBuffer seconds have passed
	// since lastJumpTime while contactPoints is positive; for example, a buffer of 0.2 after a
	// jump at 3.0 needs timeSinceLevelLoad above 3.2.
	if (Time.timeSinceLevelLoad > lastJumpTime + adhesive.jumpBuffer && contactPoints > 0) {
	      rigidbody.velocity = Vector3.zero;
	      rigidbody.angularVelocity = Vector3.zero;
	      rigidbody.useGravity = false;
	}
	}
	
	
	
	public virtual void UpdateZeroGravityBox () {
		
	}
	

	public virtual void MimicJump (Vector2 screenForce) {	
		screenForceX = screenForce.x;
	    screenForceY = screenForce.y;
		Jump();
	}

	public virtual void Jump() {	
		// A mimic at least minDistanceToPlayer units (6 by default) from PlayerBox ignores the
		// jump entirely.
		if (Vector3.Distance(playerBox.transform.position, this.transform.position) >= minDistanceToPlayer) {
			return;
		}

	    if (jumpDirectionMode == JumpDirectionMode.SPLIT_HORIZONTAL) {
	        // The stored fields are negated in place, so calling Jump again without a new
	        // MimicJump flips the direction back.
	        screenForceX = -screenForceX;
	    }
	    
	    else if (jumpDirectionMode == JumpDirectionMode.SPLIT_VERTICAL) {
	        screenForceY = -screenForceY;
		}
		
		else if (jumpDirectionMode == JumpDirectionMode.SPLIT_ALL) {
	        screenForceY = -screenForceY;   
			screenForceX = -screenForceX;             
		}
		
		// Example: a force of (100, 200) under SPLIT_HORIZONTAL becomes (-100, 200), and
		// CLICKTARGET then applies (100, -200).
		if (controlMode == ControlMode.CLICKTARGET) {
			print ("Jump by ClickTarget");
			rigidbody.AddForce(-screenForceX, -screenForceY, 0);
		}
		else {
			rigidbody.AddForce(screenForceX, screenForceY, 0);	
		}	
	}
}
