/*
 * Toggles in-game sound while the menu is in its main state. Each accepted click flips isSoundOn,
 * mutes or unmutes every listed AudioSource, and moves the no-sound marker to z -1 or z 100.
 */
using UnityEngine;

public class SoundButtonInGame : MonoBehaviour
{
	public AllMenus allMenus;
	public bool isSoundOn = true;
	public Transform noSoundMarker;
	
	//Todas as fontes de som da jogatina

	public AudioSource[] soundSources;
	
	public void OnClicked()
	{
		LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if (!levelCompletion.showPopupMessage)
		{	
			if (allMenus.state == MenuState.MAIN)
			{		
				isSoundOn = !isSoundOn;
			
				//Marca o botão de acordo
			
				for (int i = 0; i < soundSources.Length; i++)
					soundSources[i].mute = !isSoundOn;
			
				Vector3 markerPos = noSoundMarker.position;
				if (!isSoundOn) markerPos.z = -1;
				else		   markerPos.z = 100;
				noSoundMarker.position = markerPos;
			}
		}
	}
}
