/*
 * Refreshes every pet key by broadcasting UpdatePetKeyInfo to this object and its children.
 */
using UnityEngine;

[System.Serializable]
public class PetPage : MonoBehaviour 
{
	public int pageNumber			= 0;
	
	public void UpdatePetPageInfo(int pn)
	{
		gameObject.BroadcastMessage("UpdatePetKeyInfo");
	}
}
