/*
 * Confirm button for popup boxes. A click while a popup shows raises isClicked for 0.2 s, and
 * CheckForClick reports and clears it, so each click is seen at most once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BoxConfirmButton : MonoBehaviour {
	
	LevelCompletion levelCompletion;
	
	public bool isClicked;
	
	float lastTouch;
	
	public BoxConfirmButton()
	{
	}		
		
	  
	
	public virtual IEnumerator OnClicked()
	{
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();			
		if (levelCompletion.showPopupMessage)
		{			
		    // The 0.2 s debounce equals the raised time, so a new click can be accepted about when
		    // the previous flag drops.
		    if (Time.realtimeSinceStartup > lastTouch+0.2f)
		    {		
				lastTouch = Time.realtimeSinceStartup;
				isClicked = true;
				yield return new WaitForSeconds(0.2f);
				 isClicked = false;
			}
		}
		else
		{
			yield break;	
		}
	}	
	
	public virtual bool CheckForClick()
	{
		bool returnIt = isClicked;
		
		isClicked = false;
		
		return returnIt;
	}
}
