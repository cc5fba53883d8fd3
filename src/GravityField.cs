/*
 * Pushes rigidbodies inside a trigger zone with a steady force, or, in impulse mode, launches each
 * entering body once from the zone's x and y position. FixedUpdate rebuilds the force each physics
 * step, and the trigger callbacks apply it. LateUpdate starts or stops the zone sound from the
 * isTouching flag that OnTriggerStay sets.
 */
using UnityEngine;

[System.Serializable]
public class GravityField:MonoBehaviour {

	public float physicsGravityEffect;

	public float jumpDelay;
	
	public Vector3 addGravityForce;
	
	public Vector3 finalGravityForce;
	
	public float myFixedDeltaTime;
	
	public float myFixedTime;
	
	private Vector3 resultGravityForce;
	
	public float myLastFixedTime;
	
	public float lastJumpTime;
	
	public bool impulse;
	
	public bool cancelGravity;
	
	public AudioClip zoneSound;
	
	public bool isTouching;
	
	public GravityField () {
		this.physicsGravityEffect = -1F;
		this.jumpDelay = 0.25F;
	}
	
	public virtual void FixedUpdate () {
		this.myFixedDeltaTime = Time.fixedDeltaTime;
		this.myFixedTime = Time.fixedTime - this.myLastFixedTime;
		this.myLastFixedTime = Time.fixedTime;
		// Cleared every physics step and set again by OnTriggerStay, so the zone sound stops once
		// the player is no longer inside, and a frame without a physics step keeps it.
		this.isTouching = false;
		// Scales the added force down by the measured step length. With a 0.02 s step the divisor
		// is 0.02 * (100 + 6) = 2.12, so an added 10 becomes about 4.7.
		float forceDivisor = this.myFixedTime * (100+(this.myFixedTime * 300));
		this.finalGravityForce.x = this.addGravityForce.x / forceDivisor;
		this.finalGravityForce.y = this.addGravityForce.y / forceDivisor;
		this.finalGravityForce.z = this.addGravityForce.z / forceDivisor;
		if (!this.impulse) {
			// The default effect of -1 reverses world gravity before the scaled extra force is
			// added.
			this.resultGravityForce = Physics.gravity * this.physicsGravityEffect;
			this.resultGravityForce.x = this.resultGravityForce.x + this.finalGravityForce.x;
			this.resultGravityForce.y = this.resultGravityForce.y + this.finalGravityForce.y;
			this.resultGravityForce.z = this.resultGravityForce.z + this.finalGravityForce.z;
		}
	}
	
	public virtual void LateUpdate () {
		if (this.isTouching) {
			if (!this.audio.isPlaying) {
				this.audio.Play();
			}
		}
		else {
			if (this.audio.isPlaying) {
				this.audio.Stop();
			}
		}
		if (this.audio.isPlaying) {
			this.audio.volume = GameplayInfo.effectsVolume;
		}
	}
	
	public virtual void OnTriggerStay (Collider other) {
		// Only non-impulse zones push here. cancelGravity turns the body's gravity off, and this
		// file never turns it back on.
		if (!this.impulse && other.rigidbody != null) {
			if (this.cancelGravity) {
				other.rigidbody.useGravity = false;
			}
			if (other.attachedRigidbody && !other.collider.isTrigger) {
				other.rigidbody.AddForce(this.resultGravityForce);
			}
		}
		if (other.name == "PlayerBox") {
			this.isTouching = true;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		// Launches happen at most once per jumpDelay seconds of level time, shared by all bodies.
		// Zeroing velocity and moving the body to the zone's x and y first makes every launch
		// start alike.
		if (this.impulse && other.attachedRigidbody && !other.collider.isTrigger && !(Time.timeSinceLevelLoad <= this.lastJumpTime + this.jumpDelay)) {
			other.attachedRigidbody.velocity = Vector3.zero;
			Vector3 position = other.transform.position;
			position.x = this.transform.position.x;
			other.transform.position = position;
			position = other.transform.position;
			position.y = this.transform.position.y;
			other.transform.position = position;
			other.attachedRigidbody.AddForce(this.finalGravityForce);
			this.lastJumpTime = Time.timeSinceLevelLoad;
			if (other.name == "PlayerBox") {
				PlayerInfo playerInfo = (PlayerInfo)other.GetComponent(typeof(PlayerInfo));
				playerInfo.BounceSoundEffect();
				playerInfo.isDoubleJumping = false;
			}
		}
	}
	
	public virtual void Main () {
	}
	
}
