/*
 * Each physics step that a colliding object named PlayerBox stays in contact, moves it in world
 * space by frictionPower units per second.
 */
using UnityEngine;

[System.Serializable]
public class Esteira:MonoBehaviour {

	public Vector3 frictionPower;
	
	public string otherName;
	
	public Esteira () {
		this.otherName = "";
	}
	
	public virtual void OnCollisionStay (Collision other) {
		this.otherName = other.gameObject.name;
		if (this.otherName == "PlayerBox") {
			other.gameObject.transform.Translate(this .frictionPower *  Time.deltaTime, Space.World);
		}
	}
	
	public virtual void Main () {
	}
	
}
