/*
 * Holds a page of level keys, refreshing every key on request and drawing their scores only while
 * the page sits in view and no popup shows.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LevelPage : MonoBehaviour
{
	public int pageNumber;
	public LevelCompletion levelCompletion;
	
	public virtual void Start ()
	{
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
	}
	
	public virtual void UpdateLevelPageInfo (int pn)
	{
		gameObject.BroadcastMessage("UpdateLevelKeyInfo");
	}
	
	public virtual void OnGUI ()
	{
		if(!levelCompletion.showPopupMessage)//so esconde se o popup warning estiver ligado
		{
			// Scores draw only when the page is within 8 units of centre horizontally and exactly
			// at y 0.
			if(transform.position.x >-8 && transform.position.x < 8)
			{
				if(transform.position.y == 0){
					gameObject.BroadcastMessage("DrawScore");
				}
			}
		}
	}
}
