/*
 * Lines up the pets that are switched on in a row. Each enabled pet, in the fixed order sapo,
 * pato, macaco, pinguim, baiacu, et, gets x = nextPosX, and nextPosX then grows by petDistance. A
 * pet is enabled by its own inspector flag, by turnAllOn, or by its saved finished key being 1;
 * disabled pets keep their scene position.
 */
using UnityEngine;

[System.Serializable]
public class PetsBubbleWorld : MonoBehaviour 
{
	public bool turnAllOn 				= false;
	public bool turnSapoOn 			= false;
	public bool turnPatoOn 			= false;
	public bool turnMacacoOn 			= false;
	public bool turnPinguimOn 			= false;
	public bool turnBaiacuOn 			= false;
	public bool turnEtOn 				= false;	
	public float petDistance						= 2.0f;
	public float nextPosX						= -10.5f;
	
	public Transform sapo;
	public Transform pato;
	public Transform macaco;
	public Transform pinguim;
	public Transform baiacu;
	public Transform et;
	
	public void Start()
	{
		// The saved everything-open flag or the development switch enables all six pets.
		if(PlayerPrefs.GetInt("PetItOut.everythingOpen", 0) == 1 || AllMenus.openForDevelopment) turnAllOn = true;
		
		if(turnAllOn || turnSapoOn || PlayerPrefs.GetInt("PetItOut.sapoFinished", 0) == 1)
		{
			Vector3 curPosL = sapo.localPosition;
			curPosL.x = nextPosX;
			sapo.localPosition = curPosL;	
			
			// With the defaults, enabled pets land at -10.5, -8.5, -6.5 and so on, with no gaps
			// for disabled ones; nextPosX keeps the advanced value afterwards.
			nextPosX += petDistance;
		}
		
		if(turnAllOn || turnPatoOn || PlayerPrefs.GetInt("PetItOut.patoFinished", 0) == 1)
		{
			Vector3 curPosLP = pato.localPosition;
			curPosLP.x = nextPosX;
			pato.localPosition = curPosLP;	
			
			nextPosX += petDistance;
		}

		if(turnAllOn || turnMacacoOn || PlayerPrefs.GetInt("PetItOut.macacoFinished", 0) == 1)
		{
			Vector3 curPosLM = macaco.localPosition;
			curPosLM.x = nextPosX;
			macaco.localPosition = curPosLM;	
			
			nextPosX += petDistance;
		}		
		
		if(turnAllOn || turnPinguimOn || PlayerPrefs.GetInt("PetItOut.pinguimFinished", 0) == 1)
		{
			Vector3 curPosLPi = pinguim.localPosition;
			curPosLPi.x = nextPosX;
			pinguim.localPosition = curPosLPi;	
			
			nextPosX += petDistance;
		}

		if(turnAllOn || turnBaiacuOn || PlayerPrefs.GetInt("PetItOut.baiacuFinished", 0) == 1)
		{
			Vector3 curPosLBa = baiacu.localPosition;
			curPosLBa.x = nextPosX;
			baiacu.localPosition = curPosLBa;	
			
			nextPosX += petDistance;
		}

		if(turnAllOn || turnEtOn || PlayerPrefs.GetInt("PetItOut.etFinished", 0) == 1)
		{
			Vector3 curPosLE = et.localPosition;
			curPosLE.x = nextPosX;
			et.localPosition = curPosLE;	
			
			nextPosX += petDistance;
		}



	}
}
