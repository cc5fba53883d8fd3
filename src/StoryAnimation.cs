using UnityEngine;

[System.Serializable] 
public class StoryFrame
{
	public Movement image;
	
	public float delayIn;
	public float stayTime = 3;
	public float delayOut;
}

public class StoryAnimation : MonoBehaviour {
	
	public bool alwaysAllowSkip;
	public bool allowSkip;
	
	public float lastFrame;

    public float onPosZ = -1f;
    public float offPosZ = 100f;

    public int curFrame;

    public AudioClip confirmSound;
	
	public StoryFrame[] frameList;
	
	public void Start () {
        // Forces normal speed in case the previous scene left the game paused.
        Time.timeScale = 1f;
        GameplayInfo.gameTimeScale = 1f;

		lastFrame = Time.timeSinceLevelLoad;
		
		//pega o status da pref se nao tiver configurado no inspector
		
		if (!allowSkip)
			allowSkip = PlayerPrefs.GetInt("PetItOut.allowSkipIntro",0) == 1;

        if (alwaysAllowSkip) allowSkip = true;
		
		//Move o título para a tela se for pra permitir o skip
		
		Vector3 titlePos = transform.position;
		if (allowSkip)
			titlePos.z = -3f;
		else
			titlePos.z = 100;
		transform.position = titlePos;
			
		//Salva que o jogador já assistiu a intro uma vez.
		
		PlayerPrefs.SetInt("PetItOut.allowSkipIntro", 1);
	}	
	
	public void OnClicked()
	{
		Debug.Log("CLICKED TO SKIP!");
		
		
		if (allowSkip)
			FinishAnimation();
	}
	
	public void Update () {

        // Reset each frame so nothing can pause the intro.
        Time.timeScale = 1f;
        GameplayInfo.gameTimeScale = 1f;

		//Liga a imagem, se for o tempo pra ela ligar
		if (curFrame < frameList.Length)
			if (Time.timeSinceLevelLoad > lastFrame + frameList[curFrame].delayIn)
				if (curFrame < frameList.Length) frameList[curFrame].image.stateOn = true;
		
		//Desliga a imagem, se for o tempo pra ela desligar
		if (curFrame < frameList.Length)
			if (Time.timeSinceLevelLoad > lastFrame + (frameList[curFrame].stayTime - frameList[curFrame].delayOut))
				if (curFrame < frameList.Length) frameList[curFrame].image.stateOn = false;
			
		//Passa para a proxima imagem, se for o tempo
		
		if (curFrame < frameList.Length)
		if (Time.timeSinceLevelLoad > lastFrame + frameList[curFrame].stayTime)
		{
			// Each frame's timing starts again from the moment it becomes current.
			curFrame += 1;
			lastFrame = Time.timeSinceLevelLoad;
			
			//Le a nova imagem
			
			if (curFrame < frameList.Length)
			{
				//move a anterior, para frente
				// The previous frame is parked at offPosZ and the new one brought to onPosZ.
				Vector3 previousPos = frameList[curFrame - 1].image.transform.position;
				previousPos.z = offPosZ;
				frameList[curFrame - 1].image.transform.position = previousPos;
				frameList[curFrame - 1].image.stateOn = false;

				//Move a nova para o centro!
				Vector3 currentPos = frameList[curFrame].image.transform.position;
				currentPos.z = onPosZ;
				frameList[curFrame].image.transform.position = currentPos;
			}
				
			//Encerra a animacao
			
			else
			{		
				// Passing the last frame loads the loading scene, same as a skip.
				FinishAnimation();
			}
		}
	}
	
	public void FinishAnimation()
	{
		Application.LoadLevel("Loading");
	}
}
