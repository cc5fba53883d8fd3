using UnityEngine;
using System.Collections;

[System.Serializable]
public class AllMenus : MonoBehaviour
{
    
	// Stores whether or not to show the splash (i.e. logo)
	public bool showSplash;
		
	// Stores whether or not the app is ready for dev (all content unlocked if true)
	public static bool openForDevelopment;
	
	
	// Stores whether or not the app is ready for general release (some access conditions apply if true)
	public static bool everythingOpen;
	
	// Stores whether to show speech bubble or not
	public static bool bubbleOpen;
	
	
	public static bool appStoreGiftMode;
	
	
	public static bool backFromChallenge;
	
	
	public PetLockInfo[] contentLockInfo;
	
	// Total pet pages
	public int totalPetPages = 1;
	
	// Total level pages for each difficulty
	public int totalLevelPages = 6;
	

	public bool animateTransitions = true;
	
	public float transitionsTime = 1;
	
	public static int minimumSlide = 30;
	
	public int totalLevelsBeaten;
	public int totalStarsCollected;
	public int totalTrophiesCollected;
	public int recordLevelsPerPet;
	
	
	// Stores current menu state
	public MenuState state;		
	// Links Level Selection Menu in Editor
	public Transform levelSelectionMenu;
	
	// Stores level state
	public LevelState levelState;
	
	// Determines which difficulty the user chose on the Mode Select Screen
	public DifficultyChoice difficultyChoice;
	
	
	public int petPage;
	public int levelPage;
	
	//Level Icon, to indicate which choice the user made
	public PetIcon petIcon;
			
	public MenuMovementState splashScreenMove;
	public MenuMovementState mainTopMove;
	public MenuMovementState mainBottomMove;
	public MenuMovementState petMove;
	public MenuMovementState optionsMove;
	
	public MenuMovementState levelMove;
	
	public Transform levelAxis;
	public Transform petAxis;
	
	public float minPageAdjust = 0.02f;
	public float axisDamping = 0.99f;
	public float axisSpeed = 3;
	public float scrollScale = 0.2f;
	private float touchTick = 0.5f;
	private bool touchOn;
	// Link LevelPage scripts here
	public LevelPage[] levelPages;
	
	public float minPageSlide = 5;
	
	// State variable to check to see if it's the first time running. Starts off false
	private bool initialized;	

	// Variables for menu scrolling
	
	// Stores the GUIStyle of the menu
	public GUIStyle menuGuiStyle;
	
	// Stores whether or not the screen is being touched
	public bool isTouching;
	
	// Stores the last position of the touch on the screen so that the page knows
	// how far we have scrolled
	public int lastXPos;
	
	public int beginPage;
	
	public float beginX;
	
	// Stores the amount by which the axes move every frame
	public float scrollMovement;
	
	private float touchLastSwitch;
	
	public float slideWidth = 0.1f;
		
	
	/// <summary>
	/// Runs once when the menu scene starts. It restores the menu position saved in GameplayInfo,
	/// parks every sliding panel at its off-screen position, and lets MovePieces slide the right
	/// ones in on later frames.
	/// </summary>
	public IEnumerator Start ()
	{
		menuGuiStyle.font = GameplayInfo.GetInstance().FontSize();
				
		GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
		
		// Only when GameplayInfo exists are the saved state, difficulty and pages copied over.
		// Otherwise the values set in the Inspector stay.
		if(gameplayInfo)
		{
			state = gameplayInfo.mainMenuInfo.menuState;
			levelState = gameplayInfo.mainMenuInfo.levelState;
			difficultyChoice = gameplayInfo.mainMenuInfo.difficultyChoice;
			
			petPage = gameplayInfo.mainMenuInfo.petPage;
			levelPage = gameplayInfo.mainMenuInfo.levelPage;
		}
		
		// Start off with moves set to whatever we need
		// Set position of the Splash Screen to the far out
		// Only x is written and y and z are kept, because each panel slides along a single axis.
		var tempPos = splashScreenMove.axis.position;
		tempPos.x = splashScreenMove.mainOutPos.x;
		splashScreenMove.axis.position = tempPos;
		
		// Set position of the mainTop to the far out
		tempPos = mainTopMove.axis.position;
		tempPos.y = mainTopMove.mainOutPos.y;
		mainTopMove.axis.position = tempPos;
		
		// Set position of the mainBottom to the far out
		tempPos = mainBottomMove.axis.position;
		tempPos.y = mainBottomMove.mainOutPos.y;
		mainBottomMove.axis.position = tempPos;
		
		// Set position of the pets to the far out
		tempPos = petMove.axis.position;
		tempPos.x = petMove.mainOutPos.x;
		petMove.axis.position = tempPos;
		
		// Set position of the levels to the far out
		if(state == MenuState.LEVELS && levelState == LevelState.TOP){
			// The pet axis also carries the level menu vertically. When the saved state is the
			// level TOP view, it starts at the negated level out-position, which is where
			// MovePieces sends it for that view.
			tempPos = petMove.axis.position;
			tempPos.y = -levelMove.mainOutPos.y;
			petMove.axis.position = tempPos;
		}
		else{
			tempPos = petMove.axis.position;
			tempPos.y = levelMove.mainOutPos.y;
			petMove.axis.position = tempPos;
		}
		
		// Start Transition
		
		// If we are already in the Mode Selection Screen
		if(state == MenuState.MODES)
		{
			SwitchToPets();	
				
			// Pages sit 13 local units apart, so page 2 starts at x = -26. The axis is snapped
			// here so a restored page does not scroll in from page 0.
			var targetPetAxis = petPage * -13;
			tempPos = petAxis.localPosition;
			tempPos.x = targetPetAxis;
			petAxis.localPosition = tempPos;
		}
				
		// If we are already in the Level Screen
		if(state == MenuState.LEVELS )
		{
			StartCoroutine(SwitchToLevels(difficultyChoice));
			
			var targetLevelAxis = levelPage * -13;
			tempPos = levelAxis.localPosition;
			tempPos.x = targetLevelAxis;
			levelAxis.localPosition = tempPos;	
		}
		
		// The half-second delay lets the splash start sliding before the confirm sound plays.
		yield return new WaitForSeconds(0.5f);
		if(state == MenuState.SPLASH)
		{
			gameplayInfo.audio.volume = GameplayInfo.effectsVolume;
			gameplayInfo.audio.PlayOneShot(gameplayInfo.confirmSound);
		}
	}
	
	public void Update() {
		// With the splash turned off, a SPLASH state is moved on to MAIN before any panel moves,
		// so the splash is never shown.
		if(!showSplash && state == MenuState.SPLASH) {
			state = MenuState.MAIN;
		}
		
		// On the first update, load the unlock flags and start up the menu pieces
		if(!initialized){
			if(openForDevelopment) {
				bubbleOpen = true;
				everythingOpen = true;
			} else {
				bubbleOpen = (PlayerPrefs.GetInt("PetItOut.bubbleOpen", 0) == 1);
				everythingOpen = (PlayerPrefs.GetInt("PetItOut.everythingOpen", 0) == 1);
			}
			
			// CustomStart is broadcast once, to this object and all its children. Receivers must
			// be ready by then.
			gameObject.BroadcastMessage("CustomStart");
			
			initialized = true;
			
			// The level pages need their info right away when the menu reopens on the level
			// screen, because SwitchToLevels's broadcast may have come before CustomStart.
			if (state == MenuState.LEVELS)
				gameObject.BroadcastMessage("UpdateLevelPageInfo", levelPage);
		}
		
	 	if(initialized) {
			MovePieces();
			
			// The menu position is written back every frame, so the next time the menu scene
			// loads, Start can restore the same screen and pages.
			GameplayInfo gameplayInfoRef = GameplayInfo.GetInstance();
			gameplayInfoRef.mainMenuInfo.menuState = state;
			gameplayInfoRef.mainMenuInfo.levelState = levelState;
			gameplayInfoRef.mainMenuInfo.difficultyChoice = difficultyChoice;
			gameplayInfoRef.mainMenuInfo.petPage = petPage;
			gameplayInfoRef.mainMenuInfo.levelPage = levelPage;
		}
		
		// Swipe input is only read on the two paged screens.
		if (state == MenuState.LEVELS || state == MenuState.MODES)
			UpdateScrolling();
	}
	
	public void UpdateScrolling () {
		// The slide threshold scales with screen width. For example, 1080 px × 0.1 gives 108 px.
		minimumSlide = (int) (Screen.width * slideWidth);
		
		if (Input.GetButton("Click") || Input.GetButtonDown("Click")) {
			
			if (isTouching) {
				// While the button is held, scrollMovement is the horizontal pixel change since
				// the last frame. MovePieces adds it, scaled, to the page axis.
				scrollMovement = Input.mousePosition.x - lastXPos;
				
				lastXPos = (int) Input.mousePosition.x;
			}
			
			else {
				
				// The page at the start of a touch is remembered, so a single flick can move at
				// most one page away from it.
				if (state == MenuState.MODES) beginPage = petPage;
				
				else if (state == MenuState.LEVELS) beginPage = levelPage;
				
				scrollMovement = 0;
				
				isTouching = true;
				
				lastXPos = (int) Input.mousePosition.x;
				
				beginX = lastXPos;
			}
		}
		
		else {
			
			if (isTouching){
				// Allow user to go to next/previous page by flicking
					
				if (lastXPos > beginX + minimumSlide) {
					
					if (state == MenuState.MODES && petPage > 0 && petPage == beginPage) {
						petPage--;				
					}
					
					else if (state == MenuState.LEVELS && levelPage > 0 && levelPage == beginPage) {
						levelPage--;
					}
					
				}
				
				else if (lastXPos < beginX - minimumSlide) {
					
					if (state == MenuState.MODES && petPage < totalPetPages - 1 && petPage == beginPage) {
						petPage++;
					}
					
					else if (state == MenuState.LEVELS && levelPage < totalLevelPages - 1 && levelPage == beginPage) {
						levelPage++;
					}
				}
			}
				
			// After release, the leftover drag speed decays by 1 per second toward zero.
			if (scrollMovement > 0)
				scrollMovement -= (1 * Time.deltaTime);
			
			else
				scrollMovement += (1 * Time.deltaTime);
			
			isTouching = false;
			
		}
		
		// Any speed between -1 and 1 counts as stopped. This also stops the decay above from
		// swinging back and forth around zero.
		if (scrollMovement < 1 && scrollMovement > -1)
			scrollMovement = 0;
	}
	
	/// <summary>
	/// Called every frame once initialized. Each panel moves toward its in or out position for the
	/// current state at a constant speed, covering the whole out–in distance in transitionsTime
	/// seconds, and is then clamped so it never overshoots. For example, with out = 20, in = 0 and
	/// a time of 1 s, it moves 20 units per second.
	/// </summary>
	public virtual void MovePieces()
	{
		var petTargetX = 0;
		var levelTargetX = 0;
		float tempX;
		Vector3 tempPos;
		float tempY;
		float endY;
		
		
		// If we are NOT at the splash moving it accordingly (possibly note)
		if(state != MenuState.SPLASH) {
			
			if(splashScreenMove.axis.position.x >  splashScreenMove.mainOutPos.x){
	        	tempX = splashScreenMove.axis.position.x + ((splashScreenMove.mainOutPos.x - splashScreenMove.mainInPos.x) / transitionsTime * Time.deltaTime);
				tempPos = splashScreenMove.axis.position;
				tempPos.x = tempX;
				splashScreenMove.axis.position = tempPos;
			}
			if(splashScreenMove.axis.position.x <  splashScreenMove.mainOutPos.x){
				var endX = splashScreenMove.mainOutPos.x;
				tempPos = splashScreenMove.axis.position;
				tempPos.x = endX;
				splashScreenMove.axis.position = tempPos;
			}
		} else {
			
			if(splashScreenMove.axis.position.x <  splashScreenMove.mainInPos.x){
	        	tempX = splashScreenMove.axis.position.x + ((splashScreenMove.mainInPos.x - splashScreenMove.mainOutPos.x) / transitionsTime * Time.deltaTime);
				tempPos = splashScreenMove.axis.position;
				tempPos.x = tempX;
				splashScreenMove.axis.position = tempPos;
			}
			if(splashScreenMove.axis.position.x >  splashScreenMove.mainInPos.x){
				var endX = splashScreenMove.mainInPos.x;
				tempPos = splashScreenMove.axis.position;
				tempPos.x = endX;
				splashScreenMove.axis.position = tempPos;
			}
		}
		
		// If we are at the main move down
		if(state == MenuState.MAIN){
			
			// Move mainTop up
			if(mainTopMove.axis.position.y >  mainTopMove.mainInPos.y){
	        	tempY = mainTopMove.axis.position.y - ((mainTopMove.mainOutPos.y - mainTopMove.mainInPos.y) / transitionsTime * Time.deltaTime);
				tempPos = mainTopMove.axis.position;
				tempPos.y = tempY;
				mainTopMove.axis.position = tempPos;
			}
			if(mainTopMove.axis.position.y <  mainTopMove.mainInPos.y){
				endY = mainTopMove.mainInPos.y;
				tempPos = mainTopMove.axis.position;
				tempPos.y = endY;
				mainTopMove.axis.position = tempPos;
			}
			
			// Move mainBottom down
			if(mainBottomMove.axis.position.y <  mainBottomMove.mainInPos.y){
	        	tempY = mainBottomMove.axis.position.y + ((mainBottomMove.mainInPos.y - mainBottomMove.mainOutPos.y) / transitionsTime * Time.deltaTime);
				tempPos = mainBottomMove.axis.position;
				tempPos.y = tempY;
				mainBottomMove.axis.position = tempPos;
			}
			if(mainBottomMove.axis.position.y >  mainBottomMove.mainInPos.y){
				endY = mainBottomMove.mainInPos.y;
				tempPos = mainBottomMove.axis.position;
				tempPos.y = endY;
				mainBottomMove.axis.position = tempPos;
			}
			
		}
		// Else if we are NOT at the main bring it back into place
		else{
			
			// Move mainTop back down
			if(mainTopMove.axis.position.y <  mainTopMove.mainOutPos.y){
	        	tempY = mainTopMove.axis.position.y + ((mainTopMove.mainOutPos.y - mainTopMove.mainInPos.y) / transitionsTime * Time.deltaTime);
				tempPos = mainTopMove.axis.position;
				tempPos.y = tempY;
				mainTopMove.axis.position = tempPos;
			}
			if(mainTopMove.axis.position.y >  mainTopMove.mainOutPos.y){
				endY = mainTopMove.mainOutPos.y;
				tempPos = mainTopMove.axis.position;
				tempPos.y = endY;
				mainTopMove.axis.position = tempPos;
			}
			
			// Move mainBottom up
			if(mainBottomMove.axis.position.y >  mainBottomMove.mainOutPos.y){
	        	tempY = mainBottomMove.axis.position.y - ((mainBottomMove.mainInPos.y - mainBottomMove.mainOutPos.y) / transitionsTime * Time.deltaTime);
				tempPos = mainBottomMove.axis.position;
				tempPos.y = tempY;
				mainBottomMove.axis.position = tempPos;
			}
			if(mainBottomMove.axis.position.y <  mainBottomMove.mainOutPos.y){
				endY = mainBottomMove.mainOutPos.y;
				tempPos = mainBottomMove.axis.position;
				tempPos.y = endY;
				mainBottomMove.axis.position = tempPos;
			}
		}
		
		// If we are going to the Modes or the Levels, move the Pets screen on
		if(state == MenuState.MODES || state == MenuState.LEVELS){
			if(petMove.axis.position.x >  petMove.mainInPos.x){
	        	tempX = petMove.axis.position.x - ((petMove.mainOutPos.x - petMove.mainInPos.x) / transitionsTime * Time.deltaTime);
				tempPos = petMove.axis.position;
				tempPos.x = tempX;
				petMove.axis.position = tempPos;
			}
			if(petMove.axis.position.x <  petMove.mainInPos.x){
				var endX = petMove.mainInPos.x;
				tempPos = petMove.axis.position;
				tempPos.x = endX;
				petMove.axis.position = tempPos;
			}
		}
		// Else if we are NOT going into Modes, move the Pets back off screen
		else
		{
			if(petMove.axis.position.x <  petMove.mainOutPos.x){
	        	tempX = petMove.axis.position.x + ((petMove.mainOutPos.x - petMove.mainInPos.x) / transitionsTime * Time.deltaTime);
				tempPos = petMove.axis.position;
				tempPos.x = tempX;
				petMove.axis.position = tempPos;
			}
			if(petMove.axis.position.x >  petMove.mainOutPos.x){
				var endX = petMove.mainOutPos.x;
				tempPos = petMove.axis.position;
				tempPos.x = endX;
				petMove.axis.position = tempPos;
			}
		}
		
		// If we should be coming down
		if(state == MenuState.LEVELS){
			
			if(levelState == LevelState.TOP)
			{
				// In the level TOP view, the pet axis heads for the negated level out-position.
				if(petMove.axis.position.y >  -levelMove.mainOutPos.y){
		        	tempY = petMove.axis.position.y + ((levelMove.mainInPos.y - levelMove.mainOutPos.y) / transitionsTime * Time.deltaTime);
					tempPos = petMove.axis.position;
					tempPos.y = tempY;
					petMove.axis.position = tempPos;
				}
				if(petMove.axis.position.y <  -levelMove.mainOutPos.y){
					endY = -levelMove.mainOutPos.y;
					tempPos = petMove.axis.position;
					tempPos.y = endY;
					petMove.axis.position = tempPos;
				}
				
				// Make the level menu appear smoothly
				var diff = petMove.axis.position.y + levelMove.mainOutPos.y;
				tempPos = levelMove.axis.position;
				tempPos.y = diff;
				levelMove.axis.position = tempPos;
				
			}
			else
			{
				if(petMove.axis.position.y <  levelMove.mainOutPos.y){
		        	tempY = petMove.axis.position.y + ((levelMove.mainOutPos.y - levelMove.mainInPos.y) / transitionsTime * Time.deltaTime);
					tempPos = petMove.axis.position;
					tempPos.y = tempY;
					petMove.axis.position = tempPos;
				}
				if(petMove.axis.position.y >  levelMove.mainOutPos.y){
					endY = levelMove.mainOutPos.y;
					tempPos = petMove.axis.position;
					tempPos.y = endY;
					petMove.axis.position = tempPos;
				}
				
				// Make the level menu disappear smoothly
				var diff = petMove.axis.position.y - levelMove.mainOutPos.y;
				tempPos = levelMove.axis.position;
				tempPos.y = diff;
				levelMove.axis.position = tempPos;
				
			}
			
			
		}
		
		// Else going into the Pets screen
		else if(state == MenuState.MODES){
			if(levelState == LevelState.TOP)
			{
				if(petMove.axis.position.y <  levelMove.mainInPos.y){
		        	tempY = petMove.axis.position.y + ((levelMove.mainOutPos.y - levelMove.mainInPos.y) / transitionsTime * Time.deltaTime);
					tempPos = petMove.axis.position;
					tempPos.y = tempY;
					petMove.axis.position = tempPos;
				}
				if(petMove.axis.position.y >  levelMove.mainInPos.y){
					endY = levelMove.mainInPos.y;
					tempPos = petMove.axis.position;
					tempPos.y = endY;
					petMove.axis.position = tempPos;
				}
				
				// Make the level menu appear smoothly
				var diff = petMove.axis.position.y + levelMove.mainOutPos.y;
				tempPos = levelMove.axis.position;
				tempPos.y = diff;
				levelMove.axis.position = tempPos;
				
			}
			else
			{
				if(petMove.axis.position.y >  levelMove.mainInPos.y){
		        	tempY = petMove.axis.position.y + ((levelMove.mainInPos.y - levelMove.mainOutPos.y) / transitionsTime  * Time.deltaTime);
					tempPos = petMove.axis.position;
					tempPos.y = tempY;
					petMove.axis.position = tempPos;
				}
				if(petMove.axis.position.y <  levelMove.mainInPos.y){
					endY = levelMove.mainInPos.y;
					tempPos = petMove.axis.position;
					tempPos.y = endY;
					petMove.axis.position = tempPos;
				}
				
				// Make the level menu disappear smoothly
				var diff = petMove.axis.position.y - levelMove.mainOutPos.y;
				tempPos = levelMove.axis.position;
				tempPos.y = diff;
				levelMove.axis.position = tempPos;
					
			}
		}
		
		// If we are NOT at the options move it off screen
		if(state != MenuState.OPTIONS){
			if(optionsMove.axis.position.x >  optionsMove.mainOutPos.x){
	        	tempX = optionsMove.axis.position.x + ((optionsMove.mainOutPos.x - optionsMove.mainInPos.x) / transitionsTime * Time.deltaTime);
				tempPos = optionsMove.axis.position;
				tempPos.x = tempX;
				optionsMove.axis.position = tempPos;
			}
			if(optionsMove.axis.position.x <  optionsMove.mainOutPos.x){
				var endX = optionsMove.mainOutPos.x;
				tempPos = optionsMove.axis.position;
				tempPos.x = endX;
				optionsMove.axis.position = tempPos;
			}
		} else {
			
			if(optionsMove.axis.position.x <  optionsMove.mainInPos.x){
	        	tempX = optionsMove.axis.position.x + ((optionsMove.mainInPos.x - optionsMove.mainOutPos.x) / transitionsTime * Time.deltaTime);
				tempPos = optionsMove.axis.position;
				tempPos.x = tempX;
				optionsMove.axis.position = tempPos;
			}
			if(optionsMove.axis.position.x >  optionsMove.mainInPos.x){
				var endX = optionsMove.mainInPos.x;
				tempPos = optionsMove.axis.position;
				tempPos.x = endX;
				optionsMove.axis.position = tempPos;
			}
		}
		
		// Target x for the pet page: page n sits at -13·n.
		petTargetX = petPage * -13;
		
		if(!isTouching || state != MenuState.MODES) {
			if (petAxis.localPosition.x > petTargetX + minPageAdjust) {
				// Each frame the axis covers the fraction axisDamping·deltaTime of the remaining
				// gap. For example, a 13-unit gap at 0.99 and 60 fps moves about 0.21 units. This
				// gives an ease-out.
				tempX = petAxis.localPosition.x - ((petAxis.localPosition.x -  petTargetX) * axisDamping * Time.deltaTime);
				tempPos = petAxis.localPosition;
				tempPos.x = tempX;
				petAxis.localPosition = tempPos;
			}
			
			else if (petAxis.localPosition.x < petTargetX - minPageAdjust){
				tempX = petAxis.localPosition.x - ((petAxis.localPosition.x - petTargetX) * axisDamping * Time.deltaTime);
				tempPos = petAxis.localPosition;
				tempPos.x = tempX;
				
				petAxis.localPosition = tempPos;
			}
			
			else if (petAxis.localPosition.x !=  petTargetX) {
				var endX = petTargetX;
				tempPos = petAxis.localPosition;
				tempPos.x = endX;
				petAxis.localPosition = tempPos;
				scrollMovement = 0;
			}
		}
		else {
			// While the finger is down, the axis follows the drag directly instead of easing.
			tempX = petAxis.localPosition.x + (scrollMovement * scrollScale);
			tempPos = petAxis.localPosition;
			tempPos.x = tempX;
			petAxis.localPosition = tempPos;
			
			
			// Make sure the thing bounces back
			if (petAxis.localPosition.x > 6) {
				var endX = 6;
				tempPos = petAxis.localPosition;
				tempPos.x = endX;
				petAxis.localPosition = tempPos;
				scrollMovement = 0;
			}
			
			else if (petAxis.localPosition.x < -13 * (totalPetPages - 1) - 6) {
				var endX = -13 * (totalPetPages - 1) - 6;
				tempPos = petAxis.localPosition;
				tempPos.x = endX;
				petAxis.localPosition = tempPos;
				scrollMovement = 0;
			}
			
			// Dragging page 1 right past -13 + minPageSlide (which is -8 at the default of 5)
			// selects page 0 before release.
			if (petPage == 1 && petAxis.localPosition.x > -13 + minPageSlide) {
				petPage = 0;
			}
		}
		
		
		levelTargetX = levelPage * -13;
		
		if(!isTouching || state != MenuState.LEVELS) {
			
			// With animateTransitions off, the easing branches are skipped and the level axis
			// jumps straight to its page.
			if (animateTransitions && levelAxis.localPosition.x > levelTargetX + minPageAdjust) {
				tempX = levelAxis.localPosition.x - ((levelAxis.localPosition.x -  levelTargetX) * axisDamping * Time.deltaTime);
				tempPos = levelAxis.localPosition;
				tempPos.x = tempX;
				levelAxis.localPosition = tempPos;
			}
			
			else if (animateTransitions && levelAxis.localPosition.x < levelTargetX - minPageAdjust){
				tempX = levelAxis.localPosition.x - ((levelAxis.localPosition.x - levelTargetX) * axisDamping * Time.deltaTime);
				tempPos = levelAxis.localPosition;
				tempPos.x = tempX;
				
				levelAxis.localPosition = tempPos;
			}
			
			else if (levelAxis.localPosition.x !=  levelTargetX) {
				var endX = levelTargetX;
				tempPos = levelAxis.localPosition;
				tempPos.x = endX;
				levelAxis.localPosition = tempPos;
				scrollMovement = 0;
			}
		}
		
		else {
			tempX = levelAxis.localPosition.x + (scrollMovement * scrollScale);
			tempPos = levelAxis.localPosition;
			tempPos.x = tempX;
			levelAxis.localPosition = tempPos;
			
			
			// Make sure the thing bounces back
			if (levelAxis.localPosition.x > 6) {
				var endX = 6;
				tempPos = levelAxis.localPosition;
				tempPos.x = endX;
				levelAxis.localPosition = tempPos;
				scrollMovement = 0;
			}
			
			else if (levelAxis.localPosition.x < -13 * (totalLevelPages - 1) - 6) {
				var endX = -13 * (totalLevelPages - 1) - 6;
				tempPos = levelAxis.localPosition;
				tempPos.x = endX;
				levelAxis.localPosition = tempPos;
				scrollMovement = 0;
			}
			
			if (levelPage == 1 && levelAxis.localPosition.x > -13 + minPageSlide) {
				levelPage = 0;
				// The return ends this frame's page checks so that a single frame can never change
				// the page twice.
				return;
			}
			
			// From page 0 or page 2, the axis lying strictly between -5 and -21 (at a minPageSlide
			// of 5) selects page 1.
			if ((levelPage == 0 || levelPage == 2) && levelAxis.localPosition.x < 0 - minPageSlide && levelAxis.localPosition.x > -26 + minPageSlide) {
				levelPage = 1;
				return;
			}
			
			if (levelPage == 1 && levelAxis.localPosition.x < -13 - minPageSlide)
				levelPage = 2;
		}
		
	}
	
	// Brings Credits Screen in causing other pieces of the "UI" to go off the screen
	public virtual void SwitchToCredits()
	{
		state = MenuState.CREDITS;
	}
	
	// Brings Options Screen on screen, causing other pieces of the "UI" to go off the screen
	public virtual void SwitchToOptions()
	{
		state = MenuState.OPTIONS;	
	}
	
	// Returns to the main menu screen
	public virtual void SwitchToMain()
	{	
		Debug.Log(" ");
		Debug.Log("SWITCH TO MAIN");
		Debug.Log(" ");
		state = MenuState.MAIN;
		// Going back to main resets the pet pager to its first page.
		petPage = 0;
	}
	
	// Sends user to the mode select screen
	public virtual void SwitchToPets()
	{
		state = MenuState.MODES;
		// Entering the pet screen resets the level pager, so a newly chosen difficulty opens on
		// its first page.
		levelPage = 0;
		bubbleOpen = (PlayerPrefs.GetInt("PetItOut.bubbleOpen", 0) == 1);
		
		// Only pet pages 0 and 1 are refreshed.
		for(int pageNo = 0; pageNo <= 1; pageNo++)
			gameObject.BroadcastMessage("UpdatePetPageInfo", pageNo);
	}
	
	// Sends user to the level screen, and displays the correct levels for the
	// correct difficulty previously selected by the user
	public virtual IEnumerator SwitchToLevels(DifficultyChoice pet)
	{
		difficultyChoice = pet;
		state = MenuState.LEVELS;
		
		gameObject.BroadcastMessage("UpdateLevelPageInfo", levelPage);
		
		// Change petIcon value to the corresponding pet
		if(pet == DifficultyChoice.KIDS)
			petIcon.SetValue(1);
		else if(pet == DifficultyChoice.EASY)
			petIcon.SetValue(2);
		else if(pet == DifficultyChoice.NORMAL)
			petIcon.SetValue(3);
		else if(pet == DifficultyChoice.HARD)
			petIcon.SetValue(4);
		else if(pet == DifficultyChoice.VERYHARD)
			petIcon.SetValue(5);
		else if(pet == DifficultyChoice.INSANE)
			petIcon.SetValue(6);
		
		
		yield return new WaitForSeconds(1);
	}
	
	// Brings up the Splash Screen.
	public virtual void SwitchToSplash() 
	{
		state = MenuState.SPLASH;
	}
	
	/// <summary>
	/// Unity calls this when a scene loads. It decides which screen and page the menu comes back
	/// to.
	/// </summary>
	public virtual void OnLevelWasLoaded()
	{
		GameplayInfo gameplayInfoRef = GameplayInfo.GetInstance();
		
		// challenge bool hack
		if(backFromChallenge)
		{
			// The flag is cleared after use, so only the first load after a challenge returns to
			// main.
			SwitchToMain();
			gameplayInfoRef.mainMenuInfo.menuState = MenuState.MAIN;
			backFromChallenge = false;	
		} else {
			difficultyChoice = gameplayInfoRef.mainMenuInfo.difficultyChoice;
			
			int lastLevel = gameplayInfoRef.lastPlayedLevelNumber;
			
			levelPage = 0;
			
			// Levels come six to a page, numbered from 1. For example, level 13 gives 13→7→1 and
			// page 2, level 12 gives page 1, and level 6 or below stays on page 0.
			while(lastLevel > 6) {
				levelPage++;
				lastLevel -= 6;
				Debug.Log("(lastLevel-6)=" + lastLevel + " (levelPage++)=" + levelPage);
				gameplayInfoRef.mainMenuInfo.levelPage = levelPage;
			}
		}
		
		
		UpdateProgressInfo();
	}
	
	/// <summary>
	/// Totals are recomputed from PlayerPrefs on each call and are not cached elsewhere.
	/// </summary>
	public virtual void UpdateProgressInfo() {
		totalLevelsBeaten = GetTotalLevelCount();
		totalStarsCollected = GetTotalStarCount();
		totalTrophiesCollected = GetTotalTrophyCount();
		
		recordLevelsPerPet = GetRecordLevelsPerPet();
	}
	
	/// <summary>
	/// Returns the highest number of beaten levels in any one difficulty, not a sum across
	/// difficulties.
	/// </summary>
	public virtual int GetRecordLevelsPerPet() {
		int recordLevels = 0;
		string[] difficultyNames = { "Kids", "Easy", "Normal", "Hard", "VeryHard", "Insane" } ;
		
		for(var i = 0; i < difficultyNames.Length; i++)
		{
			int currentLevel = 0;
			for(var j = 0; j < GetLevelCount(difficultyNames[i]); j++)
			{
				// PlayerPrefs.GetInt returns 0 for a missing key, so a level that was never played
				// counts as not beaten. Only a positive score counts.
				var levelScore = PlayerPrefs.GetInt("levelsInformation." + difficultyNames[i] + "Score." + j);
				if(levelScore != 0 && levelScore > 0)
				{
					currentLevel++;
				}
			}
			if(currentLevel > recordLevels)
			{
				recordLevels = currentLevel;
			}
		}	
		return recordLevels;
	}
	
	public virtual int GetTotalTrophyCount() {
		int trophyCount = 0;
		string[] difficultyNames = { "Kids", "Easy", "Normal", "Hard", "VeryHard", "Insane" } ;
		
		for(var i = 0; i < difficultyNames.Length; i++)
		{
			// Only positive per-difficulty totals are added, so a negative saved value cannot
			// lower the overall count.
			var pageTrophyCount = GetTrophyCount(difficultyNames[i]);
			if(pageTrophyCount != 0 && pageTrophyCount > 0)
				trophyCount += pageTrophyCount;
		}
		return trophyCount;
	}
	
	public static int GetTotalStarCount() {
		int starCount = 0;
		string[] difficultyNames = { "Kids", "Easy", "Normal", "Hard", "VeryHard", "Insane" } ;
		
		for(var i = 0; i < difficultyNames.Length; i++)
		{
			var pageStarCount = GetStarCount(difficultyNames[i]);
			// Negative per-difficulty star totals are left out of the sum.
			if(pageStarCount != 0  && pageStarCount >= 0)
				starCount += pageStarCount;
		}
		return starCount;
	}
	
	/// <summary>
	/// Counts every level with a positive saved score across all six difficulties. With 60 levels
	/// each, the most it can return is 360.
	/// </summary>
	public static int GetTotalLevelCount() {
		int totalLevelCount = 0;
		string[] difficultyNames = { "Kids", "Easy", "Normal", "Hard", "VeryHard", "Insane" } ;
		
		for(var i = 0; i < difficultyNames.Length; i++)
		{
			var highestLevel = GetLevelCount(difficultyNames[i]);
			
			for(var j = 0; j < highestLevel; j++)
			{
				var levelScore = PlayerPrefs.GetInt("levelsInformation." + difficultyNames[i] + "Score." + j);
				if(levelScore != 0 && levelScore > 0)
				{
					totalLevelCount += 1;
				}
			}
		}
		return totalLevelCount;	
	}
	
	public virtual int GetTrophyCount(string difficultyName) {
		var highestLevel = GetLevelCount(difficultyName);
		var trophyCount = 0;
		for(var i = 0; i < highestLevel; i++)
		{
			// Trophy values are summed as stored, so a value above 1 for a level adds that full
			// value.
			trophyCount += PlayerPrefs.GetInt("levelsInformation." + difficultyName + "Trofeu." + i);
		}
		return trophyCount;		
	}
	
	public static int GetStarCount(string difficultyName) {
		var highestLevel = GetLevelCount(difficultyName);
		var starCount = 0;
		for(var i = 0; i < highestLevel; i++)
		{
			starCount += PlayerPrefs.GetInt("levelsInformation." + difficultyName + "Stars." + i);
		}
		return starCount;
	}
	
	/// <summary>
	/// Every difficulty reports 60 levels, whatever name is passed in. Every loop over saved scores
	/// depends on this value.
	/// </summary>
	public static int GetLevelCount(string difficultyName) {
		return 60;
	}
}
