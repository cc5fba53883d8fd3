/*
 * Runs a swipeable tutorial overlay. After a level loads, it finds GameInfo, picks texts for the
 * current language, sets showTutorial and places itself at GameInfo's position, 5.1 units in z
 * beyond LevelCompletion. While showTutorial is set, Update holds gameTimeScale at 0. Each frame
 * UpdateScrolling turns click drags into scroll deltas and page changes. MoveAxis then slides
 * screenAxis toward screenPage × -13, following the pointer during a drag and easing back after
 * release. OnGUI draws the current page's text only when drawText is set and the difficulty is
 * KIDS.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialScreens : MonoBehaviour {
	public bool drawText = false;
	public int totalPages = 1;
	public GameObject gameInfo;
	public GameplayInfo gamePlayInfo;
	public LevelCompletion levelCompletion;
	public float recTimeScale;
    public int screenPage;
    public Transform screenAxis;
    public float minPageAdjust = 0.02f;
    float axisDamping = 8;
    float axisSpeed = 6;
    public bool isAxisMoving;
	
	public DifficultyChoice difficultyChoice;
	
	string sapo1A;	
	string sapo1B;
	string sapo2A;	
	string sapo2B;
	string sapo3A;
	
	public GUIStyle guiStyle;
	
	/// <summary>
	/// These are read from Screen once, when the component is created. TutorialLabel uses left,
	/// width and height from here, while the vertical position comes from OnGUI's freshly computed
	/// locals.
	/// </summary>
	int up = (int) (Screen.height * 0.2f);	
	int down1 = (int) (Screen.height * 0.7f);
	int down2 = (int) (Screen.height * 0.6f);
	int left = (int) (Screen.width * 0.2f);	
	int width = (int) (Screen.width * 0.6f);		
  	int height = (int) (Screen.height * 0.25f);
	
	//swipe
	public bool isTouching;
	public int lastXPos;
	public float scrollMovement;
	public float scrollScale = 0.2f;
	public float minPageSlide = 5;
	public int beginPage;
	public float beginX;
	public float slideWidth = 0.1f;
	public int targetAxis;


    /// <summary>
    /// Unity calls this after a scene load and runs it as a coroutine; the lookups wait 0.1 seconds
    /// of scaled time.
    /// </summary>
    public IEnumerator OnLevelWasLoaded() {
    	yield return new WaitForSeconds(0.1f);
		gameInfo = GameObject.Find("GameInfo");		
		gamePlayInfo = gameInfo.GetComponent<GameplayInfo>();	
		levelCompletion = gameInfo.GetComponent<LevelCompletion>();		
		
		UpdateLanguage();
		// Keeps the time scale as it was before Update starts forcing it to 0.
		recTimeScale = GameplayInfo.gameTimeScale;
		levelCompletion.showTutorial = true;
			
		transform.position = gamePlayInfo.transform.position;
		var pos = transform.position;
		pos.z = levelCompletion.transform.position.z + 5.1f;
		transform.position = pos;

    }


	/// <summary>
	/// Any other language leaves the strings as they were. The English sapo2A and sapo3A are empty,
	/// so those labels draw blank.
	/// </summary>
	public virtual void UpdateLanguage() {
		if (GameplayInfo.versionLanguage == VersionLanguage.English) {
			sapo1A = "Touch and drag to calculate the direction and distance of a jump.";
			sapo1B = "Release to jump!";
			sapo2A = "";
			sapo2B = "Right          Wrong";
			sapo3A = "";		
		}
		else if (GameplayInfo.versionLanguage == VersionLanguage.Portuguese) {
			sapo1A = "Arraste o dedo na tela para calcular a direção e força do pulo.";
			sapo1B = "Solte para pular!";
			sapo2A = "Lembre-se que a seta indica a direção do pulo, não o local onde o personagem irá cair.";
			sapo2B = "Certo          Errado";
			sapo3A = "Pule dentro do portal para terminar a fase.";
		}		
	}
	
	
		
	 
	   public virtual void OnGUI () {	   	
	   	if (!drawText) {
	   		return;	
	   	}
	   
		// Both skin slots share guiStyle, and their fonts are fetched again from GameplayInfo on
		// every OnGUI call.
		GUI.skin.label = guiStyle;
		GUI.skin.box = guiStyle;
		
		//FONT SIZE
		GUI.skin.textField.font = GameplayInfo.GetInstance().FontSize();
		GUI.skin.textArea.font = GameplayInfo.GetInstance().FontSize();
		GUI.skin.box.font = GameplayInfo.GetInstance().FontSize();
		GUI.skin.label.font = GameplayInfo.GetInstance().FontSize();
		
		// These locals shadow the same-named fields, so the vertical offsets passed below follow
		// the current screen size.
		int up = (int) (Screen.height * 0.2f);	
		int down1 = (int) (Screen.height * 0.7f);
		int down2 = (int) (Screen.height * 0.6f);
		int left = (int) (Screen.width * 0.2f);	
		int width = (int) (Screen.width * 0.6f);		
	  	int height = (int) (Screen.height * 0.25f);
		
		// Pages 3 to 5, and any difficulty other than KIDS, draw no labels.
		if (difficultyChoice == DifficultyChoice.KIDS) {				
			if (screenPage == 0) {
				TutorialLabel(sapo1A, up); 
				TutorialLabel(sapo1B, down1);							
			} 
			
			else if (screenPage == 1) {
				TutorialLabel(sapo2A, up); 
				TutorialLabel(sapo2B, down1);						
			}
			
			else if (screenPage == 2) {
				TutorialLabel(sapo3A, down2);					
			}
			
			
			else if (screenPage == 3) {			
			}
			
			else if (screenPage == 4) {			
			}

			else if (screenPage == 5) {
			}

		}
	}
	
		
	/// <summary>
	/// Reads the left, width and height fields, so the area's size and horizontal place come from
	/// the screen size when the component was created.
	/// </summary>
	public virtual void TutorialLabel(string label, int upper) {
		GUILayout.BeginArea(new Rect(left, upper, width, height));
		GUILayout.Label(label);
		GUILayout.EndArea();	
	}


	
	 void Update() {
	    // Each reference is looked up only while it is missing, so this also works before the
	    // delayed lookup in OnLevelWasLoaded finishes.
	    if (!gameInfo) 
	        gameInfo = GameObject.Find("GameInfo");
	    if (!gamePlayInfo) 
	        gamePlayInfo = gameInfo.GetComponent<GameplayInfo>();
	    if (!levelCompletion) 
	        levelCompletion = gameInfo.GetComponent<LevelCompletion>();
	        

		
		if (levelCompletion.showTutorial) {
			// While the flag stays set, every frame re-pauses gameplay and keeps the tutorial
			// following GameInfo.
			GameplayInfo.gameTimeScale = 0;
					
			transform.position = gameInfo.transform.position;
			var pos = transform.position;
			pos.z = levelCompletion.transform.position.z + 5.1f;
			transform.position = pos;
	    
		}

    // UpdateScrolling must run first, because it updates isTouching, screenPage and
    // scrollMovement, which MoveAxis uses in the same frame.
    UpdateScrolling();
    MoveAxis();
    }
    

	public virtual void UpdateScrolling() {
        // This shared threshold scales with the screen; for example, an 800 px wide screen with
        // slideWidth 0.1 needs a swipe of more than 80 px.
        AllMenus.minimumSlide = (int)(Screen.width * slideWidth);

	    // While the button is held, scrollMovement is the x change in pixels since the last frame.
	    // On the first held frame it records beginPage and beginX and starts at 0.
	    if (Input.GetButton("Click") || Input.GetButtonDown("Click")) {
			if (isTouching) {
				scrollMovement = Input.mousePosition.x - lastXPos;
				lastXPos = (int) Input.mousePosition.x;
			}
			else {
				beginPage = screenPage;
				scrollMovement = 0;
				isTouching = true;
				lastXPos = (int) Input.mousePosition.x;
				beginX = lastXPos;
			}
	    } 
	    
	    else {
        	// On release, a swipe right beyond minimumSlide goes back one page and a swipe left
        	// goes forward one page. This only happens if screenPage still equals beginPage, so a
        	// page already advanced by MoveAxis during the drag is not changed twice.
        	if (isTouching) {
        		//BACK
        		if (lastXPos > beginX+AllMenus.minimumSlide) {
		        	if (screenPage > 0 && screenPage == beginPage) {
		        		screenPage--;		
		    		} 
		    	}
		    			    	
		    	//NEXT
		    	else if (lastXPos < beginX-AllMenus.minimumSlide) {
	    			if (screenPage < totalPages-1 && screenPage == beginPage) {
	    				screenPage++;		 				
		    		}
		    	}  
        		
		    }
		   
		    // After release, scrollMovement decays by realDeltaTime per frame, and the check below
		    // snaps any value inside (-1, 1) to 0.
		    if (scrollMovement > 0) {
			    scrollMovement -= 1*GameplayInfo.realDeltaTime;
		    }
		    else {
			    scrollMovement += 1*GameplayInfo.realDeltaTime;
		    }

		    isTouching = false;			
	    }

	    if (scrollMovement < 1 && scrollMovement > -1) {
		    scrollMovement = 0;
	    }
	}

	
		

	/// <summary>
	/// Pages sit 13 units apart, so page 2 targets x -26. The local targetAxis shadows the public
	/// field, which is never written.
	/// </summary>
	public virtual void MoveAxis() {
	    var targetAxis = screenPage * -13;
	
		//ADJUST AXIS POSITION
		if (!isTouching) {			
	        if (screenAxis.localPosition.x > targetAxis+minPageAdjust) {    	   	    
				Vector3 newPos = screenAxis.localPosition;
				// Each frame closes axisDamping × realDeltaTime of the remaining gap. For example,
				// going from -20 toward -26 with a 0.016 s frame moves 6 × 8 × 0.016 ≈ 0.77 units.
				newPos.x = screenAxis.localPosition.x - (screenAxis.localPosition.x - targetAxis) * axisDamping * GameplayInfo.realDeltaTime;
		        screenAxis.localPosition = newPos;
	        }

	        else if (screenAxis.localPosition.x < targetAxis-minPageAdjust) {    	   	    
				Vector3 newPos = screenAxis.localPosition;
				newPos.x = screenAxis.localPosition.x - (screenAxis.localPosition.x - targetAxis) * axisDamping * GameplayInfo.realDeltaTime;
		        screenAxis.localPosition = newPos;
	        }	    

	        else if (screenAxis.localPosition.x != targetAxis) {   
					// Within minPageAdjust the axis snaps exactly onto the page and clears any
					// leftover scroll.
					Vector3 newPos = screenAxis.localPosition;
					newPos.x = targetAxis;
			        screenAxis.localPosition = newPos;			        
			        scrollMovement = 0;			        
	        }	        	        	        
        }
        
		//DRAG
        else {   
			Vector3 newPos = screenAxis.localPosition;
			// While dragging, the axis follows scrollMovement × scrollScale; a 10 px move shifts
			// it by 2 units.
			newPos.x = screenAxis.localPosition.x + scrollMovement*scrollScale;
	        screenAxis.localPosition = newPos;	
	        
            // The drag is clamped to 6 units beyond the first and the last page; with 3 pages the
            // range is -32 to 6.
            if (screenAxis.localPosition.x > 6) {    
				Vector3 toCenter = screenAxis.localPosition;
				toCenter.x = 6;
                screenAxis.localPosition = toCenter;     
		        scrollMovement = 0;                    
            }
            
            else if (screenAxis.localPosition.x < -13*(totalPages-1)-6) {  
				Vector3 toCenter = screenAxis.localPosition;
				toCenter.x = -13*(totalPages-1)-6;
                screenAxis.localPosition = toCenter;       
		        scrollMovement = 0;                  
            }	
            
	        // During a drag only forward changes happen here: the page advances once the axis is
	        // more than minPageSlide past it but not near the page after next. From page 0 with
	        // minPageSlide 5, that window is -21 < x < -5.
	        for (int page = 0; page < totalPages-1; page++) { 
	         if (screenPage == page) {
		        if (screenAxis.localPosition.x < -13*page - minPageSlide) {
		            if (screenAxis.localPosition.x > -13*(page+2) + minPageSlide) {             
		            screenPage = page +1;
		            }		            
	            }   
	         }   
	        }	    	           			
		}
	}


	
	
}
