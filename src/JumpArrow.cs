/*
 * Shapes the jump-aiming arrow from the mouse offset measured from the screen centre. This only
 * happens while the player has control, is not moving the camera and gameTimeScale is not 0. While
 * PlayerInfo.isClicking, the parent is set to local z 7 and rotated to the aim angle, and this
 * transform is stretched to the drag length. In every other case the parent goes to local z -100
 * and jumpRotation is reset to 0. Start must cache PlayerInfo before Update first runs.
 */
using UnityEngine;

[System.Serializable]
public class JumpArrow : MonoBehaviour {
	GameObject playerBox;
	PlayerInfo playerInfo;
	
	ReplayRecorder replayInfo;
	
	public float jumpRotation;
	public Vector2 mousePosition;
	public float jumpStrength;
	/// <summary>
	/// Every active frame resets this to 1.5 times the screen height before the length is computed,
	/// so the initial 320 never enters the arrow length.
	/// </summary>
	public float scaleConvertion = 320;

    public bool hideOnShowJump = false;
    
    
	public void Start () {		
	    playerBox = GameObject.Find("PlayerBox");
	    playerInfo = playerBox.GetComponent<PlayerInfo>();		
	}



	public void Update () {
        if (!playerInfo.isMovingCamera && playerInfo.hasControl && 
        GameplayInfo.gameTimeScale != 0) {	
          
			//Obtain coordinates relative to center	        		     	
        	mousePosition = new Vector2(Input.mousePosition.x - Screen.width/2, Input.mousePosition.y - Screen.height/2);  
        	// Vector2.Angle returns an unsigned 0 to 180 degree angle against the +x axis.
        	// Negating it below the centre extends the range to -180 to 180; for example, a mouse
        	// at (0, -50) from the centre gives 90, which becomes -90.
        	jumpRotation = Vector2.Angle(new Vector2(100, 0), mousePosition);	
			scaleConvertion = Screen.height*1.5f;
					        	
        	if (Input.mousePosition.y - Screen.height/2 < 0) {			    		    	
        		jumpRotation = -jumpRotation;	
        	}

	        if (playerInfo.isClicking) {  
        		jumpStrength = Vector2.Distance(Vector2.zero, mousePosition);	
	        	        	
        		// The parent carries the depth and the rotation while this transform carries the
        		// stretch, so the x scaling below always runs along the rotated aim direction.
        		Vector3 invertedArrow = transform.parent.transform.localPosition;
				invertedArrow.z = 7;
		        transform.parent.transform.localPosition = invertedArrow;
		         	        		        			
		        Vector3 rotation = transform.parent.transform.localEulerAngles;
		        rotation.z = jumpRotation;
		        transform.parent.transform.localEulerAngles = rotation;          

	        	// Example: on a 1000 px tall screen scaleConvertion is 1500, so a 300 px drag
	        	// gives length 0.2. That sets x scale 0.2, local x 0.2 / -0.2 - 0.7 = -1.7, and z
	        	// scale 0.2 × 0.35 = 0.07.
	        	var length = jumpStrength/scaleConvertion;
	            
		        Vector3 scale = transform.localScale;
		        scale.x = length;
		        transform.localScale = scale;
		        
		        
				Vector3 xPosition = transform.localPosition;
				xPosition.x = length/-0.2f - 0.7f;
		        transform.localPosition = xPosition;

				Vector3 zScale = transform.localScale;
				// This reads back the x scale written just above, so the thickness always stays at
				// 35% of the length.
				zScale.z = transform.localScale.x*0.35f;
		        transform.localScale = zScale;
		        
		        
				Vector3 zPosition = transform.localPosition;
				zPosition.z = 0.1f;
		        transform.localPosition = zPosition;	        
			}
	
	        else {
       		    jumpRotation = 0;						
	        	
        		Vector3 normalArrow = transform.parent.transform.localPosition;
				normalArrow.z = -100;
		        transform.parent.transform.localPosition = normalArrow;		        							
	        }
        }
                
        //DISABLE
        else {
		    jumpRotation = 0;
        		
    		Vector3 normalArrow = transform.parent.transform.localPosition;
			normalArrow.z = -100;
	        transform.parent.transform.localPosition = normalArrow;
        }
	}

}
