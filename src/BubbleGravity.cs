/*
 * Applies a constant upward force of 7 to the rigidbody on every physics step.
 */
using UnityEngine;

[System.Serializable]
public class BubbleGravity : MonoBehaviour {   

    public void FixedUpdate() {
	    rigidbody.AddForce(new Vector3(0, 7, 0));
    }
}
