using UnityEngine;

[System.Serializable]
public class Adhesive {

	public float drag = 1;
	public float angularDrag = 1;
	public float jumpBuffer = 0.1f;
	/// <summary>
	/// Angle tolerance in degrees; an int, so fractions cannot be set.
	/// </summary>
	public int angleClip = 5; // in degrees
	public Transform attachedTo; // GameObject the Player is attached to. Using for moving platforms. :)
}
