using UnityEngine;

public class SoundButton : MonoBehaviour
{
	public AllMenus allMenus;
	public bool isSoundOn = true;
	public Transform noSoundMarker;
	
	float lastClick;

	public void OnClicked()
	{
		LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if (!levelCompletion.showPopupMessage)
		{	
			// Toggles at most once every half second, counted from level load.
			if (Time.timeSinceLevelLoad - lastClick > 0.5f)
			if (allMenus.state == MenuState.MAIN)
			{		
				isSoundOn = !isSoundOn;
			
				//Marca o botão de acordo
			
				if (!isSoundOn)
				{
					Vector3 markerLocalPos = noSoundMarker.localPosition;
					// Muted moves the marker forward in local space; unmuted pushes it back to z
					// 100 in world space.
					markerLocalPos.z = -.1f;
					noSoundMarker.localPosition = markerLocalPos;
				}
				else
				{
					Vector3 markerPos = noSoundMarker.position;
					markerPos.z = 100;
					noSoundMarker.position = markerPos;
				}

				//Salva
			
				lastClick = Time.timeSinceLevelLoad;
			
				//Em vez de mudar a fonte do som diretamente, os sliders fazem isso por
				//nos. Aqui nos so chamamos os sliders para que isso seja executado.

				//Setando esse gameobject para _botao, o loop não o encontrará.
			
				GameObject gObj = null;
			
				// Each found slider is renamed so the next Find returns a different one; the
				// second loop restores every name.
				gObj = GameObject.Find("Slider");
				
				while(gObj != null)
				{
					//Se for o botão de efeitos
			
					ValueSlider slider = gObj.GetComponent(typeof(ValueSlider)) as ValueSlider;
				
					if (slider.sliderBarTarget == SlideBarTarget.EFFECTS ||
						slider.sliderBarTarget == SlideBarTarget.MUSIC)
					{
						//Se esta ligando, coloca no meio. Senao, coloca no inicio

						Vector3 slideBarPos = slider.transform.Find("SlideBar").transform.localPosition;
						// Sound on puts the bar at 0, off at -0.45, its leftmost position.
						if (isSoundOn) slideBarPos.x = 0;
						else 		   slideBarPos.x = -.45f;
						slider.transform.Find("SlideBar").transform.localPosition = slideBarPos;

						//Salva esse ls de acordo

						if (slider.sliderBarTarget == SlideBarTarget.EFFECTS)
							PlayerPrefs.SetFloat("PetItOut.effectsVolume.x", slider.transform.Find("SlideBar").transform.localPosition.x);
						else
						if (slider.sliderBarTarget == SlideBarTarget.MUSIC)
							PlayerPrefs.SetFloat("PetItOut.musicVolume.x", slider.transform.Find("SlideBar").transform.localPosition.x);
					}
			
					//Desloca esse gameobject para o slider nao encontrá-lo mais

					gObj.name = "_Slider";
				
					gObj = GameObject.Find("Slider");
				}
			
				gObj = GameObject.Find("_Slider");

				//Muda o nome desses gameobjects para voltar ao normal

				while(gObj != null)
				{
					gObj.name = "Slider";
				
					gObj = GameObject.Find("_Slider");
				}

                //desliga a musica aqui
                if (!isSoundOn)
                {
                    // Muting zeroes both volumes; unmuting always restores 0.5, not the earlier
                    // values.
                    GameplayInfo.musicVolume = 0;
                    GameplayInfo.effectsVolume = 0;

                    // Device music playback is stopped and the game soundtrack resumes.
                    if (MediaPlayerBinding.isPlaying() || MediaPlayerBinding.isiPodMusicPlaying())
                    {
                        GameplayInfo.GetInstance().isPlayingIPodMusic = false;

                        MediaPlayerBinding.stop();
                        (GameObject.Find("Soundtrack").GetComponent(typeof(Soundtrack)) as Soundtrack).audio.Play();
                    }
                }
                else
                {
                    GameplayInfo.musicVolume = 0.5f;
                    GameplayInfo.effectsVolume = 0.5f;
                }
			}
		}
	}
}
