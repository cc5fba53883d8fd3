/*
 * Turns the object every frame so it faces the main camera.
 */
using UnityEngine;

[System.Serializable]
public class KeepWebGraphicsRotation : MonoBehaviour {




	
	public void Update() {
		transform.LookAt(Camera.main.transform);
	}

}
