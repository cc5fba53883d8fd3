/*
 * Options slider for music volume, effects volume or game speed. OnClicked turns the mouse
 * position into a world x on the UI camera and passes it to CalculateValues. That method moves the
 * bar in quarter steps and calls UpdateValues, which writes sliderValue into GameplayInfo statics
 * and saves the bar's local x in PlayerPrefs. After a level loads, LoadPositions restores the
 * saved x and sends it through the same path.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ValueSlider : MonoBehaviour {
	
	public SlideBarTarget sliderBarTarget;
	public Transform sliderBar;
	
	public GameplayInfo gameplayInfo;
	public LevelCompletion levelCompletion;
	
	//how much of the bar is occupied
	//0 to 1
	public float sliderValue = 0.50f;
	
	int maxValue = 1;
	int minValue = 0;
	
	public float intersectionValue = 0.25f;
	
	public float leftBound;
	public float rightBound;
	
	public float minBound = 0.05f;
	
	public Camera uiCamera;
	
	public virtual void OnClicked (){
		if (levelCompletion.showPopupMessage) return;
		uiCamera = GameObject.Find("CameraUI").camera;
		// Falls back to the main camera when the CameraUI object has no camera.
		if (!uiCamera) uiCamera = Camera.main;
		float newX = uiCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)).x;
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		CalculateValues(newX);
	}
	
	public virtual void CalculateValues(float otherX){
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		// Because && binds tighter than ||, the half-second limit applies only to gameplay levels.
		// UpdateValues still runs when the bar does not move, so the current position is saved
		// again.
		if (levelCompletion.isGameplayLevel && Time.timeSinceLevelLoad < 0.5f || levelCompletion.showOptionsScreen || Application.loadedLevelName == "StoryOpenning" || Application.loadedLevelName == "MainMenu"){
			// The bounds sit 45% of the slider's world width on each side of its center.
			leftBound = transform.position.x - transform.lossyScale.x * 0.45f;
			rightBound = transform.position.x + transform.lossyScale.x * 0.45f;
			
			Vector3 barPosition = sliderBar.position;
			// With bounds -4.5 and 4.5 and minBound 0.05, any x below -4.45 snaps to 0.
			if (otherX < leftBound + minBound){
				sliderValue = 0;
				barPosition.x = leftBound;
			}
			else if (otherX > rightBound - minBound){
				sliderValue = 1f;
				barPosition.x = rightBound;
			}
			else{
				sliderValue = (otherX - leftBound) / (rightBound - leftBound);
				// Rounds to the nearest quarter. For x = 1.0 the value is 5.5 / 9 ≈ 0.61; times 4
				// that is 2.44, which rounds to 2, so the value is 0.5 and the bar sits at x 0.
				sliderValue = Mathf.Round(sliderValue * 4) / 4;
				barPosition.x = leftBound + (rightBound - leftBound) * sliderValue;
			}
			sliderBar.position = barPosition;
		}
		
		UpdateValues();
	}
	
	public virtual IEnumerator OnLevelWasLoaded(){
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		gameplayInfo = GameObject.Find("GameInfo").GetComponent< GameplayInfo>();
			
		// Waits a tenth of a second after load so the stored position is applied while CalculateValues
		// still accepts changes.
		yield return new WaitForSeconds (0.1f);
		LoadPositions();
	}
	
	public virtual void LoadPositions(){
		float slideX = 0;
		// A missing key reads as 0, so the bar starts at local x 0.
		if (sliderBarTarget == SlideBarTarget.MUSIC) slideX = PlayerPrefs.GetFloat("PetItOut.musicVolume.x");
		else if (sliderBarTarget == SlideBarTarget.EFFECTS) slideX = PlayerPrefs.GetFloat("PetItOut.effectsVolume.x");
		else if (sliderBarTarget == SlideBarTarget.SPEED) slideX = PlayerPrefs.GetFloat("PetItOut.gameTimeScale.x");
		Vector3 barLocalPosition = sliderBar.localPosition;
		barLocalPosition.x = slideX;
		sliderBar.localPosition = barLocalPosition;
		CalculateValues(sliderBar.position.x);
	}
	
	public virtual void UpdateValues(){
		if (sliderBarTarget == SlideBarTarget.MUSIC){
			GameplayInfo.musicVolume = sliderValue;
			PlayerPrefs.SetFloat("PetItOut.musicVolume.x", sliderBar.localPosition.x);
		}
		else if (sliderBarTarget == SlideBarTarget.EFFECTS){
			GameplayInfo.effectsVolume = sliderValue;
			PlayerPrefs.SetFloat("PetItOut.effectsVolume.x", sliderBar.localPosition.x);
		}
		else if (sliderBarTarget == SlideBarTarget.SPEED){
			// Speed is 0.5 plus the value times timeScaleMultiplier; a value of 0.5 with a
			// multiplier of 1 gives 1.0. This line needs gameplayInfo, which OnLevelWasLoaded
			// sets.
			GameplayInfo.gameTimeScale = 0.5f + sliderValue * gameplayInfo.timeScaleMultiplier;
			PlayerPrefs.SetFloat("PetItOut.gameTimeScale.x", sliderBar.localPosition.x);
		}
	}
}
