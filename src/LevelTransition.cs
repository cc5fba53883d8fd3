/*
 * Ends a level when the player enters this goal while its Movement component is active.
 * OnTriggerEnter freezes the player and sets the static finishedLevel flag. Update then spirals
 * the player into the centre while the pet shrinks, until finishedAnimation is set by arrival or
 * by a three-second wait. A single pass guarded by updateDone then hands the next level name,
 * rating prompts and pet messages to LevelCompletion.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelTransition:MonoBehaviour {

	public string levelToLoad;
	
	public bool finishedAnimation;
	
	public float minDist;
	
	public float sizeDamp;
	
	public float distDamp;
	
	public int playerRot;
	
	public int spriteRot;
	
	private bool updateDone;
	
	public PlayerInfo playerInfo;
	
	private bool triggered;
	
	private bool sentGameCenter;
	
	public Collider otherObject;
	
	public LevelTransition () {
		this.levelToLoad = "";
		this.minDist = 0.02F;
		this.sizeDamp = 0.99F;
		this.distDamp = 0.7F;
		this.playerRot = 300;
		this.spriteRot = 300;
	}
	
	public virtual void Start () {
		Vector3 position = this.transform.position;
		position.z = -0.2F;
		this.transform.position = position;
		this.updateDone = false;
		// The level name must be a decimal integer or Int32.Parse throws. The next name is padded:
		// 0008 gives 0009, 0012 gives 0013, and 1018, being 999 or more, gives 1019 unpadded.
		int currentLevel = System.Int32.Parse(Application.loadedLevelName);
		string addString = "";
		if (currentLevel < 999) {
			if (currentLevel < 9) {
				addString = "000";
			}
			else {
				addString = "00";
			}
		}
		this.levelToLoad = addString + (currentLevel+1);
		this.playerInfo = ((PlayerInfo)GameObject.Find("PlayerBox").GetComponent(typeof(PlayerInfo)));
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other) {
		// Runs once, since triggered stays true. It is a coroutine so it can wait before
		// finishing.
		if (((Movement)this.gameObject.GetComponent(typeof(Movement))).stateOn && !this.triggered && other.name == "PlayerBox") {
			this.triggered = true;
			this.playerInfo.WebCut();
			if (!this.playerInfo.isDead) {
				LevelCompletion levelCompletion = ((LevelCompletion)GameObject.Find("GameInfo").GetComponent(typeof(LevelCompletion)));
				GameplayInfo.finishedLevel = true;
				// A kinematic, gravity-free trigger body lets Update move the player by transform
				// without physics interfering.
				other.rigidbody.velocity = Vector3.zero;
				other.rigidbody.isKinematic = true;
				other.rigidbody.useGravity = false;
				other.collider.isTrigger = true;
				this.playerInfo.hasControl = false;
				this.playerInfo.godMode = true;
				this.otherObject = other;
				// After three seconds the animation counts as finished even if the spiral has not
				// reached minDist.
				yield return new WaitForSeconds(3);
				this.finishedAnimation = true;
				string curLevel = Application.loadedLevelName;
				if (curLevel == "0012" || curLevel == "1018" || curLevel == "2018" || curLevel == "3018" || curLevel == "4006" || curLevel == "5000") {
					levelCompletion.showCongratsMessage = true;
				}
			}
		}
	}
	
	public virtual void Update () {
		// The p or f key activates the goal and puts PlayerBox on it.
		if (Input.GetKeyDown("p") || Input.GetKeyDown("f")) {
			((Movement)this.gameObject.GetComponent(typeof(Movement))).stateOn = true;
			GameObject.Find("PlayerBox").transform.position = this.transform.position;
		}
		// Six-finger gesture, ignored in challenge mode. Three touches must lie in each outer
		// tenth of the screen; on a 1000-pixel screen that means x below 100 or above 900. The
		// loop stops at the first touch in between.
		if (Input.touchCount == 6 && !WChallenge.isChallenge) {
			int leftPoints = 0;
			int rightPoints = 0;
			for (int i = 0; i < 6; i++) {
				if (Input.GetTouch(i).position.x < (Screen.width * 0.1F)) {
					leftPoints++;
				}
				else if (Input.GetTouch(i).position.x > (Screen.width * 0.9F)) {
					rightPoints++;
				}
				else {
					break;
				}
			}
			if (leftPoints == 3 && rightPoints == 3) {
				((Movement)this.gameObject.GetComponent(typeof(Movement))).stateOn = true;
				GameObject.Find("PlayerBox").transform.position = this.transform.position;
			}
		}
		if (GameplayInfo.finishedLevel && !this.updateDone) {
			if (this.finishedAnimation) {
				LevelCompletion levelCompletion = ((LevelCompletion)GameObject.Find("GameInfo").GetComponent(typeof(LevelCompletion)));
				// Handed over once, with the player collider stored by OnTriggerEnter.
				levelCompletion.nextLevelName = this.levelToLoad;
				levelCompletion.showResultsScreen = true;
				this.updateDone = true;
				levelCompletion.LevelTransition(this.otherObject, this.playerInfo);
				string curLevel = Application.loadedLevelName;
				if (curLevel == "0012" || curLevel == "1018" || curLevel == "2018" || curLevel == "3018" || curLevel == "4006") {
					levelCompletion.showCongratsMessage = true;
				}
				// The rate prompt appears only on listed levels, while this version's PlayerPrefs
				// key is 0. Lite builds use a shorter list.
				if (GameplayInfo.appVariation == AppVariation.LITE || GameplayInfo.appVariation == AppVariation.HDLITE) {
					if (PlayerPrefs.GetInt("RateThisVersion:" + GameplayInfo.versionNumber, 0) == 0) {
						if (curLevel == "0012" || curLevel == "1006" || curLevel == "2006" || curLevel == "3006" || curLevel == "4006" || curLevel == "5006") {
							levelCompletion.showRateThisGame = true;
						}
					}
				}
				else {
					if (PlayerPrefs.GetInt("RateThisVersion:" + GameplayInfo.versionNumber, 0) == 0) {
						if (curLevel == "0018" || curLevel == "0030" || curLevel == "1006" || curLevel == "1012" || curLevel == "1018" || curLevel == "1030" || curLevel == "2006" || curLevel == "2012" || curLevel == "2018" || curLevel == "2030" || curLevel == "3006" || curLevel == "3012" || curLevel == "3018" || curLevel == "3030" || curLevel == "4006" || curLevel == "4012" || curLevel == "4018" || curLevel == "4030" || curLevel == "5006" || curLevel == "5012" || curLevel == "5018" || curLevel == "5030" || curLevel == "6006" || curLevel == "6012" || curLevel == "6018" || curLevel == "6024" || curLevel == "7006" || curLevel == "7012") {
							levelCompletion.showRateThisGame = true;
						}
					}
				}
				int totalLevelCount = AllMenus.GetTotalLevelCount();
				int totalStarCount = AllMenus.GetTotalStarCount();
				// Unlock thresholds are 5, 10, 15 and 25 completed levels. Each has its own
				// PlayerPrefs flag, so its message is raised once.
				if (!AllMenus.everythingOpen && !AllMenus.openForDevelopment) {
					if (totalLevelCount >= 5 && PlayerPrefs.GetInt("PetItOut.easyOpen", 0) == 0) {
						PlayerPrefs.SetInt("PetItOut.easyOpen", 1);
						levelCompletion.showNewPetMessage = true;
					}
					if (totalLevelCount >= 10 && PlayerPrefs.GetInt("PetItOut.normalOpen", 0) == 0) {
						PlayerPrefs.SetInt("PetItOut.normalOpen", 1);
						levelCompletion.showNewPetMessage = true;
					}
					if (totalLevelCount >= 15 && PlayerPrefs.GetInt("PetItOut.hardOpen", 0) == 0) {
						PlayerPrefs.SetInt("PetItOut.hardOpen", 1);
						levelCompletion.showNewPetMessage = true;
					}
					if (totalLevelCount >= 25 && PlayerPrefs.GetInt("PetItOut.veryHardOpen", 0) == 0) {
						PlayerPrefs.SetInt("PetItOut.veryHardOpen", 1);
						levelCompletion.showNewPetMessage = true;
					}
				}
			}
			else {
				this.sentGameCenter = false;
				GameObject playerObject = GameObject.Find("PlayerBox");
				GameObject petObject = GameObject.Find("Pet");
				// Each frame the player closes distDamp * deltaTime of the gap. A gap of 1 at 0.7
				// and 1/60 s moves about 0.0117, while the player orbits at playerRot degrees per
				// second.
				float distX = this.transform.position.x - playerObject.transform.position.x;
				float distY = this.transform.position.y - playerObject.transform.position.y;
				float newX = playerObject.transform.position.x + (distX*this.distDamp*Time.deltaTime);
				Vector3 position = playerObject.transform.position;
				position.x = newX;
				playerObject.transform.position = position;
				float newY = playerObject.transform.position.y + (distY*this.distDamp*Time.deltaTime);
				position = playerObject.transform.position;
				position.y = newY;
				playerObject.transform.position = position;
				playerObject.transform.RotateAround(this.transform.position, Vector3.forward, this.playerRot*Time.deltaTime);
				petObject.transform.Rotate(Vector3.forward, this.spriteRot*Time.deltaTime);
				// Scale shrinks per frame, not per second: at 0.99 and 60 fps it falls to about
				// 0.55 in one second.
				petObject.transform.localScale = petObject.transform.localScale*this.sizeDamp;
				// Uses gaps measured before this frame's move. Once both are within minDist, the
				// player snaps to the centre and results run next frame.
				if (distX > (0f - this.minDist) && distX < this.minDist && distY > (0f - this.minDist) && distY < this.minDist) {
					petObject.transform.localScale = Vector3.zero;
					position = playerObject.transform.position;
					position.x = this.transform.position.x;
					playerObject.transform.position = position;
					position = playerObject.transform.position;
					position.y = this.transform.position.y;
					playerObject.transform.position = position;
					this.finishedAnimation = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Outlines the goal's world-scale rectangle at z 0 in magenta for the editor.
	/// </summary>
	public virtual void OnDrawGizmos () {
		float bottomLeftX = this.transform.position.x - this.transform.lossyScale.x/2;
		float bottomLeftY = this.transform.position.y;
		Vector3 lossyScale = this.transform.lossyScale;
		Vector3 bottomLeft = new Vector3(bottomLeftX, bottomLeftY - lossyScale.y/2, 0);
		float bottomRightX = this.transform.position.x + this.transform.lossyScale.x/2;
		float bottomRightY = this.transform.position.y;
		Vector3 bottomRight = new Vector3(bottomRightX, bottomRightY - lossyScale.y/2, 0);
		float topRightX = this.transform.position.x + this.transform.lossyScale.x/2;
		float topRightY = this.transform.position.y;
		Vector3 topRight = new Vector3(topRightX, topRightY + lossyScale.y/2, 0);
		float topLeftX = this.transform.position.x - this.transform.lossyScale.x/2;
		float topLeftY = this.transform.position.y;
		Vector3 topLeft = new Vector3(topLeftX, topLeftY + lossyScale.y/2, 0);
		Gizmos.color = Color.magenta;
		Gizmos.DrawLine(bottomLeft, bottomRight);
		Gizmos.DrawLine(bottomRight, topRight);
		Gizmos.DrawLine(topRight, topLeft);
		Gizmos.DrawLine(topLeft, bottomLeft);
	}
	
	public virtual void Main () {
	}
	
}
