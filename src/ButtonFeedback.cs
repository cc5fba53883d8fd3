/*
 * Adds a temporary click pulse to a button. Each frame it multiplies the scale by expandSizeX and
 * expandSizeY for half of feedbackTime, then divides for the other half, restores the original
 * scale and removes itself. Callers raise the static latentAction flag, and buttons ignore clicks
 * while it is set.
 */
using UnityEngine;

[System.Serializable]
public class ButtonFeedback : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool latentAction;
	
	public bool goOut;
	
	public float feedbackTime;
	
	public float expandSizeX;
	public float expandSizeY;
	
	public Vector3 startSize;
	
	public float nextTime;
	
	public ButtonFeedback()
	{
		goOut = true;
		feedbackTime = 0.2f;
		expandSizeX = 1.02f;
		expandSizeY = 1.02f;
		
	}	
		
	public virtual void Start()
	{
		startSize = transform.localScale;
		
		// With the default 0.2 s, the grow and shrink phases each last 0.1 s.
		nextTime = Time.realtimeSinceStartup + (feedbackTime/2);
		
		Debug.Log("ButtonFeedback.nextTime = " + nextTime);
	}	
	
	public virtual void SetLatentAction()
	{
		latentAction = true;
	}
	
	public virtual void Update () 
	{
		Vector3 scale = transform.localScale;
		if (goOut)
		{
			scale.x = scale.x*expandSizeX;
			scale.y = scale.y*expandSizeY;	
		}
		else
		{
			scale.x = scale.x/expandSizeX;
			scale.y = scale.y/expandSizeY;						
		}
		transform.localScale = scale;

		
		if (Time.realtimeSinceStartup > nextTime)
		{
			if (goOut)
			{
			    goOut = false;
			    nextTime = Time.realtimeSinceStartup + (feedbackTime/2);
			}
			else
			{
				transform.localScale = startSize;
				
		        latentAction = false;
				
				Destroy(this);
			}
		}
	}
	
	public virtual void OnDestroy()
	{
		// Also clears the flag when the component is removed some other way, so buttons are not
		// left locked out.
		latentAction = false;
	}
}
