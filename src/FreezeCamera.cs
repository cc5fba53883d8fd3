using UnityEngine;

[System.Serializable]
public class FreezeCamera : MonoBehaviour {
	public bool activeForGameplay = true;
	public Transform playerBox;
	public Transform childrens;
	PlayerInfo playerInfo;
	
	/// <summary>
	/// Renames the camera so lookups by that name find it, then sets depths; children stay about
	/// 18.8 in front in HD (-11 plus 10.8) and 15.8 otherwise (-8 plus 7.8), with Trail2 0.3
	/// further.
	/// </summary>
	public virtual void Awake () {
	transform.gameObject.name = "Main Camera";
		if (GameplayInfo.appVariation == AppVariation.HD) {							
			Vector3 cameraDepth = transform.position;
			var newZ = -11;
			cameraDepth.z = newZ;
			transform.position = cameraDepth;	
				
			// Needs the children Childrens/GameObject and Childrens/Trail2; a missing one throws
			// here.
			Vector3 pieceDepth = transform.Find("Childrens").transform.Find("GameObject").localPosition;
			var pieceNewZ = 10.8f;
			pieceDepth.z = pieceNewZ;		
			transform.Find("Childrens").transform.Find("GameObject").localPosition = pieceDepth;				
		    var horizontalExpander = transform.Find("Childrens").transform.Find("Trail2").localPosition;
			horizontalExpander.z = 11.1f;
			transform.Find("Childrens").transform.Find("Trail2").localPosition = horizontalExpander;				
		}
		
		else {
			Vector3 cameraDepth = transform.position;
			var newZ = -8;
			cameraDepth.z = newZ;
			transform.position = cameraDepth;		
				
			Vector3 pieceDepth = transform.Find("Childrens").transform.Find("GameObject").localPosition;
			var pieceNewZ = 7.8f;
			pieceDepth.z = pieceNewZ;		
			transform.Find("Childrens").transform.Find("GameObject").localPosition = pieceDepth;				
		    var horizontalExpander = transform.Find("Childrens").transform.Find("Trail2").localPosition;
			horizontalExpander.z = 8.1f;
			transform.Find("Childrens").transform.Find("Trail2").localPosition = horizontalExpander;				
		}
	}




	public virtual void Start () {
	    playerBox = GameObject.Find("PlayerBox").transform;
	    playerInfo = playerBox.GetComponent<PlayerInfo>();		
	}

	
	/// <summary>
	/// Centres the camera on the box plus cameraDrag while the children move by the opposite
	/// amount, so they stay over the box; both branches do the same.
	/// </summary>
	public virtual void LateUpdate () {
		
		if (activeForGameplay) {
			if (!playerInfo.isDead) {
				Vector3 cameraTransform = transform.position;
				var fixedX = playerBox.position.x + playerInfo.cameraDrag.x;
				cameraTransform.x = fixedX;
				transform.position = cameraTransform;
				
				
				Vector3 cameraTransform2 = transform.position;
				var fixedY = playerBox.position.y + playerInfo.cameraDrag.y;
				cameraTransform2.y = fixedY;
				transform.position = cameraTransform2;
				
				
				
				Vector3 cameraTransform3 = childrens.localPosition;
				var fixedX2 = -playerInfo.cameraDrag.x;
				cameraTransform3.x = fixedX2;
				childrens.localPosition = cameraTransform3;
				
				
				
				Vector3 cameraTransform4 = childrens.localPosition;
				var fixedY2 = -playerInfo.cameraDrag.y;
				cameraTransform4.y = fixedY2;
				childrens.localPosition = cameraTransform4;				
				
			}
			else {
				Vector3 cameraTransform = transform.position;
				var fixedX = playerBox.position.x + playerInfo.cameraDrag.x;
				cameraTransform.x = fixedX;
				transform.position = cameraTransform;
				
				
				Vector3 cameraTransform2 = transform.position;
				var fixedY = playerBox.position.y + playerInfo.cameraDrag.y;
				cameraTransform2.y = fixedY;
				transform.position = cameraTransform2;
				
				
				
				Vector3 cameraTransform3 = childrens.localPosition;
				var fixedX2 = -playerInfo.cameraDrag.x;
				cameraTransform3.x = fixedX2;
				childrens.localPosition = cameraTransform3;
				
				
				
				Vector3 cameraTransform4 = childrens.localPosition;
				var fixedY2 = -playerInfo.cameraDrag.y;
				cameraTransform4.y = fixedY2;
				childrens.localPosition = cameraTransform4;				
			}
		}
	}
	

}
