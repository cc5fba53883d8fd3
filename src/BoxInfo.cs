/*
 * Holds one box type's physics and rendering settings as a Unity-serializable record with
 * paper-box defaults.
 */
using UnityEngine;

[System.Serializable]
public class BoxInfo {
	public string boxName;
	public float jumpForce;
	public float mass;
	public float drag;
	public float angularDrag;
	public bool useGravity;
	public PhysicMaterial physicMaterial;
	public Material material;
	
	/// <summary>
	/// Drag is left at 0 and both material references at null.
	/// </summary>
	public BoxInfo ()
	{
		boxName = "Paper";
		jumpForce = 2.0f;
		mass = 1;
		angularDrag = 0.05f;
		useGravity = true;
	}
}
