/*
 * Pages through the parent TutorialScreens. Update hides the DOWN arrow on the first page and any
 * other arrow on the last page by moving it to z -100, and puts it at z -5 otherwise. OnClicked
 * steps the page with wraparound and then ignores clicks for 0.75 seconds of real time.
 */
using UnityEngine;

[System.Serializable]
public class TutorialArrow : MonoBehaviour {
	
	public TutorialScreens tutorial;
	
	public ArrowDirection arrowDirection;
	
	bool isActive = true;
	
	float lastTouch;
	
	public virtual void Start () {
		tutorial = transform.parent.gameObject.GetComponent(typeof(TutorialScreens)) as TutorialScreens;
	}
	
	public virtual void Update (){
		Vector3 position = transform.localPosition;
		if (arrowDirection == ArrowDirection.DOWN){
			if (tutorial.screenPage == 0) {
				position.z = -100;
			}
			else {
				position.z = -5;
			}
		}
		else{
			if (tutorial.screenPage == (tutorial.totalPages - 1)) {
				position.z = -100;
			}
			else {
				position.z = -5;
			}
		}
		transform.localPosition = position;
		
		// Real time is used, so the cooldown still ends when the game's time scale is zero.
		if (!isActive && Time.realtimeSinceStartup > lastTouch + 0.75f) isActive = true;
	}
	
	public virtual void OnClicked (){
		if (isActive){
			// UP advances the page and any other direction goes back. Past the last page it wraps
			// to 0, and below 0 it wraps to totalPages - 1.
			if (arrowDirection == ArrowDirection.UP){//next screen
				tutorial.screenPage++;
				if (tutorial.screenPage >= tutorial.totalPages) tutorial.screenPage = 0;
			}
			else{ //previous
				tutorial.screenPage--;
				if (tutorial.screenPage < 0) tutorial.screenPage = tutorial.totalPages - 1;
			}
			isActive = false;
			lastTouch = Time.realtimeSinceStartup;
		}
	}
}
