/*
 * Update and PlayerJump have empty bodies, so calling them has no effect.
 */
using UnityEngine;

[System.Serializable]
public class MimicPlayerJump:MonoBehaviour {
	
	public MimicPlayerJump () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void PlayerJump (float infoX, float infoY) {
	}
	
	public virtual void Main () {
	}
	
}
