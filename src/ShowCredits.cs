/*
 * Drives the credits screen. A click while credits are shown returns to options after the button
 * feedback. Update parks the object at z -1 or z 100 and turns drag input into a scroll speed.
 * OnGUI draws a self-scrolling list of logos and credit texts. Update and OnGUI share isTouching
 * and scrollMovement, and OnGUI carries the scroll offset between passes in recY, wrapping it
 * between 0 and scrollAreaHeight.
 */
using UnityEngine;

public class ShowCredits : MonoBehaviour
{
	public AllMenus allMenus;
	public Camera mainMenuCamera;
	public GUIStyle guiStyle;
	public Texture logoAllatro;
	public Texture logoUnity;
	
	public TextAsset developerCredits;
	public TextAsset thanksCredits;
	
	//Slice do circulo
	
	public float sliceTimer = 1f;
	
	float nextSliceShowUp;
	int curSlice;
	
	//Scroll rect
	
	public bool isShowing;
	
	public Rect areaRectPercent;
	Rect areaRect;
	
	public Vector2 scrollPosition;
	public float scrollSpeed = 10;
	/// <summary>
	/// Scroll offset saved at the end of each OnGUI pass. The next pass builds on it instead of on
	/// the value BeginScrollView returns.
	/// </summary>
	public float recY;
	
	public bool isTouching;
	public int lastYPos;
	public float scrollMovement;
	public float scrollScale = 1;
	public int scrollAreaHeight = 700;
	
	bool waitForAction;
	float actionTime;
	
	public void OnClicked()
	{
		LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		
		if (!levelCompletion.showPopupMessage && allMenus.state == MenuState.CREDITS)
		{
			ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
		    buttonFeedback.SetLatentAction();
		    buttonFeedback.expandSizeX = 1.015f;
		    buttonFeedback.expandSizeY = 1.015f;
				
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
		}	
	}
	
	void Update()
	{
		if (waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0;
			
			allMenus.SwitchToOptions();
		}
		
		if (allMenus.state == MenuState.CREDITS)
		{
			Vector3 localPos = transform.localPosition;
			localPos.z = -1;
			transform.localPosition = localPos;
			// Wrap limit for the scroll offset, recomputed each frame from the display height; for
			// example, a 1080-pixel screen gives 1830.
			scrollAreaHeight = Screen.currentResolution.height + 750;
			
			if (Input.GetButton("Click") || Input.GetButtonDown("Click"))
			{
				if (isTouching)
				{
					// Finger movement in pixels since the last frame: moving from y=300 to y=310
					// gives 10, which OnGUI adds to recY times scrollScale.
					scrollMovement = Input.mousePosition.y - lastYPos;
					lastYPos = (int)Input.mousePosition.y;
				}
				else
				{
					isTouching = true;
					lastYPos = (int)Input.mousePosition.y;
				}
			}
			else
			{
				// After release, the leftover drag speed drifts toward zero by one unit per
				// second, and the dead zone below snaps it to zero.
				if (scrollMovement > 0) scrollMovement -= 1 * Time.deltaTime;
				else
				scrollMovement += 1 * Time.deltaTime;
				
				isTouching = false;
			}
			
			if (scrollMovement < 1 &&  scrollMovement > -1)
			{
				scrollMovement = 0;
			}
		}
		else
		{
			isTouching = false;
			scrollMovement = 0;
			
			Vector3 localPos = transform.localPosition;
			localPos.z = 100;
			transform.localPosition = localPos;
		}
	}
	
	public void OnGUI()
	{		
		//Desenha o scroll apenas se estiver no menu
		
		if (allMenus.state == MenuState.CREDITS)
		{
			//Desenha o container
	
			areaRect.x=0;
			areaRect.y=0;
	
			areaRect.width=Screen.width * areaRectPercent.width;
			areaRect.height=Screen.height * areaRectPercent.height;	
			
			GUI.skin.label.font = GameplayInfo.GetInstance().FontSize();
			GUILayout.BeginArea(areaRect);
			
			
			//Desenha o scroll
			
			scrollPosition = GUILayout.BeginScrollView(scrollPosition,
			GUILayout.Width(Screen.width+20),GUILayout.Height(Screen.height + 20));
			
			// Without a touch the list moves forward by scrollSpeed times Time.deltaTime; for
			// example, speed 10 at 0.02 s adds 0.2 pixels.
			if (!isTouching) scrollPosition.y = recY + scrollSpeed * Time.deltaTime;
			else scrollPosition.y = recY + scrollMovement * scrollScale;	
			
			// Wrap-around: running past the end restarts at the top, and dragging above the top
			// jumps to the end.
			if (scrollPosition.y > scrollAreaHeight)
			{				
				print("Reseting scroll position");
				scrollPosition.y = 0;
			}
			
			if (scrollPosition.y < 0)
			{				
				print("Reseting scroll position");
				scrollPosition.y = scrollAreaHeight;
			}
			
			//Escreve			
			
			GUI.skin.label = guiStyle;
			
			//Pula
			GUILayout.Space(Screen.height +30);				
			
			//Logo
			GUILayout.Label(logoAllatro);
			
			//Pula
			GUILayout.Space(20);
			
			//Copyright
			
			guiStyle.fontStyle=FontStyle.Normal;
			GUILayout.Label("Copyright © Allatro Games 201 1");
			GUILayout.Label("All Rights Reserved");
			
			
			//Pula
			GUILayout.Space(40);

			guiStyle.fontStyle=FontStyle.Bold;
			
			GUILayout.Label("Staff");
			
			//Pula
			GUILayout.Space(40);
			
			guiStyle.fontStyle=FontStyle.Normal;
			GUILayout.Label(developerCredits.text);
			
			//Pula
			GUILayout.Space(40);
			
			guiStyle.fontStyle=FontStyle.Bold;
			GUILayout.Label("www.allatrogames.example");
			
			//Pula
			GUILayout.Space(40);
			
			guiStyle.fontStyle=FontStyle.Normal;
			GUILayout.Label("Copyright © Allatro Games 2011");
			GUILayout.Label("All Rights Reserved");
							
			//Pula
			GUILayout.Space(Screen.height +30);
						
			recY = scrollPosition.y;
			
			GUILayout.EndScrollView();
						
			GUILayout.EndArea(); 
			
			isShowing=true;
		}
		//Se era pra estar erquido mas desceu! Recomeça tudo.
		else
		if (isShowing)
		{
			// Leaving the credits state rewinds the saved offset, so the next visit starts at the
			// top.
			recY=0;
		
			isShowing=false;
		}
	}
}
