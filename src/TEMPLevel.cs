/*
 * A trigger entered by the object named Toucher loads the Loading scene with levelToGo as its
 * target.
 */
using UnityEngine;

public class TEMPLevel : MonoBehaviour
{
	public string levelToGo="0001";
	
	void OnTriggerEnter (Collider other)
	{
		//Target
		
		if (other.name == "Toucher")
		{
			GameplayInfo.GetInstance().targetLevelToLoad = levelToGo;
			Application.LoadLevel("Loading");
		}
	}
}
