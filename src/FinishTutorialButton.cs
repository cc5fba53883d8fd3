/*
 * Places a button after the last tutorial page. When clicked, it clears the tutorial flag on
 * GameInfo's LevelCompletion, restores a game time scale and destroys the tutorial.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FinishTutorialButton:MonoBehaviour {

	public GameplayInfo gamePlayInfo;

	public LevelCompletion levelCompletion;

	public TutorialScreens tutorial;
	
	public FinishTutorialButton () {
	}
	
	public virtual void Start () {
		// Shifts the button 13 local units per extra page, so four pages move it 39 units right.
		float posX = this .transform.localPosition.x + 13*(this.tutorial.totalPages-1);
		Vector3 localPosition = this .transform.localPosition;
		localPosition.x = posX;
		this .transform.localPosition = localPosition;
	}
	
	public virtual void OnClicked () {
		this.levelCompletion = ((LevelCompletion)GameObject.Find("GameInfo").GetComponent(typeof(LevelCompletion)));
		this.levelCompletion.showTutorial = false;
		// A recorded scale of zero or less falls back to 1.5.
		if (this.tutorial.recTimeScale > 0) {
			GameplayInfo.gameTimeScale = this.tutorial.recTimeScale;
		}
		else {
			GameplayInfo.gameTimeScale = 1.5F;
		}
		UnityEngine.Object.Destroy(this.tutorial.gameObject);
	}
	
	public virtual void Main () {
	}
	
}
