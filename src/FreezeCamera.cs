/*
 * Keeps the camera on the PlayerBox, offset by PlayerInfo.cameraDrag, and moves its Childrens
 * transform by the opposite offset so those children stay over the player. Awake names the camera
 * and sets depths for the app variation. Start finds PlayerBox and caches its PlayerInfo, and
 * LateUpdate reads that cache every frame, so Start must have run before the first LateUpdate.
 * Because the placement runs in LateUpdate, the camera uses positions already changed during this
 * frame's Update phase.
 */
using UnityEngine;

[System.Serializable]
public class FreezeCamera : MonoBehaviour {
	/// <summary>
	/// When false, LateUpdate leaves both the camera and Childrens where they are.
	/// </summary>
	public bool activeForGameplay = true;
	public Transform playerBox;
	/// <summary>
	/// LateUpdate writes this transform's local x and y as the negated cameraDrag.
	/// </summary>
	public Transform childrens;
	PlayerInfo playerInfo;
	
	/// <summary>
	/// Renames the camera so lookups by that name find it, then sets depths: the camera at z -11
	/// in HD and -8 otherwise, its child GameObject at local z 10.8 and 7.8, with Trail2 0.3
	/// further.
	/// </summary>
	public virtual void Awake () {
	transform.gameObject.name = "Main Camera";
		if (GameplayInfo.appVariation == AppVariation.HD) {							
			Vector3 cameraDepth = transform.position;
			cameraDepth.z = -11;
			transform.position = cameraDepth;	
				
			// Transform.Find only looks at direct children by name, so the hierarchy must be
			// camera, then Childrens, then GameObject and Trail2; if any of them is missing, the
			// .transform or .localPosition access here throws.
			Vector3 pieceDepth = transform.Find("Childrens").transform.Find("GameObject").localPosition;
			pieceDepth.z = 10.8f;		
			transform.Find("Childrens").transform.Find("GameObject").localPosition = pieceDepth;				
		    var trailDepth = transform.Find("Childrens").transform.Find("Trail2").localPosition;
			trailDepth.z = 11.1f;
			transform.Find("Childrens").transform.Find("Trail2").localPosition = trailDepth;				
		}
		
		else {
			Vector3 cameraDepth = transform.position;
			cameraDepth.z = -8;
			transform.position = cameraDepth;		
				
			Vector3 pieceDepth = transform.Find("Childrens").transform.Find("GameObject").localPosition;
			pieceDepth.z = 7.8f;		
			transform.Find("Childrens").transform.Find("GameObject").localPosition = pieceDepth;				
		    var trailDepth = transform.Find("Childrens").transform.Find("Trail2").localPosition;
			trailDepth.z = 8.1f;
			transform.Find("Childrens").transform.Find("Trail2").localPosition = trailDepth;				
		}
	}




	public virtual void Start () {
	    // GameObject.Find only searches active objects; if none is named PlayerBox, the .transform
	    // access throws before playerInfo is set.
	    playerBox = GameObject.Find("PlayerBox").transform;
	    playerInfo = playerBox.GetComponent<PlayerInfo>();		
	}

	
	public virtual void LateUpdate () {
		
		if (activeForGameplay) {
			if (!playerInfo.isDead) {
				Vector3 cameraTransform = transform.position;
				// Example: with the player at x 4 and cameraDrag.x 1.5, the camera goes to x 5.5
				// and Childrens to local x -1.5, which puts Childrens at world x 4 as long as the
				// camera is not rotated or scaled.
				cameraTransform.x = playerBox.position.x + playerInfo.cameraDrag.x;
				transform.position = cameraTransform;
				
				
				// Transform.position returns a copy, so x and y are each written back in their own
				// read-modify-write step; z keeps the depth set in Awake.
				Vector3 cameraTransform2 = transform.position;
				cameraTransform2.y = playerBox.position.y + playerInfo.cameraDrag.y;
				transform.position = cameraTransform2;
				
				
				
				Vector3 childrensPosition = childrens.localPosition;
				childrensPosition.x = -playerInfo.cameraDrag.x;
				childrens.localPosition = childrensPosition;
				
				
				
				Vector3 childrensPosition2 = childrens.localPosition;
				childrensPosition2.y = -playerInfo.cameraDrag.y;
				childrens.localPosition = childrensPosition2;				
				
			}
			else {
				Vector3 cameraTransform = transform.position;
				cameraTransform.x = playerBox.position.x + playerInfo.cameraDrag.x;
				transform.position = cameraTransform;
				
				
				Vector3 cameraTransform2 = transform.position;
				cameraTransform2.y = playerBox.position.y + playerInfo.cameraDrag.y;
				transform.position = cameraTransform2;
				
				
				
				Vector3 childrensPosition = childrens.localPosition;
				childrensPosition.x = -playerInfo.cameraDrag.x;
				childrens.localPosition = childrensPosition;
				
				
				
				Vector3 childrensPosition2 = childrens.localPosition;
				childrensPosition2.y = -playerInfo.cameraDrag.y;
				childrens.localPosition = childrensPosition2;				
			}
		}
	}
	

}
