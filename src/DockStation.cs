/*
 * Trigger volume that, for the collider named PlayerBox whose PlayerInfo has the BUBBLE box type,
 * sets adhesiveBubble to 0.3 on entry and back to 0 on exit.
 */
using UnityEngine;

[System.Serializable]
public class DockStation : MonoBehaviour {




	public void OnTriggerEnter(Collider other) {
		ActivateStation(other);
	}
	

	public void OnTriggerExit(Collider other) {
		DeactivateStation(other);					
	}
	
	
	public void ActivateStation(Collider other) {
		// The match is by object name, so any other collider passing through the trigger leaves
		// every PlayerInfo untouched.
		if (other.name == "PlayerBox") {
			PlayerInfo playerInfo = other.gameObject.GetComponent("PlayerInfo") as PlayerInfo;	
	
			if (playerInfo.boxType == BoxType.BUBBLE) {	
				playerInfo.adhesiveBubble = 0.3f;
			}								
		}	
	}
	
	
	public void DeactivateStation(Collider other) {
		if (other.name == "PlayerBox") {
			PlayerInfo playerInfo = other.gameObject.GetComponent("PlayerInfo") as PlayerInfo;	
	
			if (playerInfo.boxType == BoxType.BUBBLE) {	
				playerInfo.adhesiveBubble = 0;
			}								
		}	
	}

}
