/*
 * Log-out button for popup boxes. A click while a popup shows raises isClicked for 0.2 s, and
 * CheckForClick reports and clears it, so each click is seen at most once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BoxLogOutButton : MonoBehaviour {
	
	LevelCompletion levelCompletion;
	
	public bool isClicked;
	
	float lastTouch;
	
	public BoxLogOutButton()
	{
	}		
		
	  
	
	public virtual IEnumerator OnClicked()
	{
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();			
		if (levelCompletion.showPopupMessage)
		{			
		    // Clicks within 0.2 s of the last accepted one are ignored.
		    if (Time.realtimeSinceStartup > lastTouch+0.2f)
		    {		
				lastTouch = Time.realtimeSinceStartup;
				isClicked = true;	
				yield return new WaitForSeconds(0.2f);
				 isClicked = false;
			}
		}
	}	
	
	public virtual bool CheckForClick()
	{
		bool returnIt = isClicked;
		
		isClicked = false;
		
		return returnIt;
	}
}
