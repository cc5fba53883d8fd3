/*
 * Lets the player spend stored charges to switch the player box to this button's box type. The
 * charges live in PlayerPrefs under "TransformInto" plus the box type, so each type has its own
 * count. Start seeds that count, and OnLevelWasLoaded reads it to show or hide the button for the
 * new scene. OnClicked checks the LevelCompletion screen flags before calling SwitchPet, which
 * spends a charge, changes the type and enlarges the play area once per level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TransformationPetButton : MonoBehaviour {
	
	LevelCompletion levelCompletion;
	PlayerInfo playerInfo;
	
	public bool allowHide = true;
	
	public BoxType boxType;
	public bool isTest;
	public int freeTestCharges = 10;
	public DigitGroup chargeNumbers;
	public int chargesLeft;
	float lastTransformationTime = 0;
	public float minTimeBetweenTransforms = 1f;
	
	bool increasedPlayArea = false;
	
	public virtual IEnumerator Start () {
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		
		// In the editor this reseeds the charges on every launch. The shared flag is set only
		// after the wait, so other buttons whose Start runs in the meantime still read 0 and seed
		// their own key.
		if (Application.isEditor || PlayerPrefs.GetInt("FirstTimeStarting", 0) == 0){
			PlayerPrefs.SetInt("TransformInto" + boxType, freeTestCharges);
			yield return new WaitForSeconds(0.1f);
			PlayerPrefs.SetInt("FirstTimeStarting", 1);
		}
	}
	
	public virtual IEnumerator OnLevelWasLoaded(){
		// Clears per-level state, so the play area can grow once again in the next level.
		lastTransformationTime = 0;
		increasedPlayArea = false;
		yield return new WaitForSeconds (0.01f);
		if (!levelCompletion.isGameplayLevel){
			HideButton();
		}
		else{
			playerInfo = GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
			chargesLeft = PlayerPrefs.GetInt("TransformInto" + boxType, 0);
			
			// A count of zero or less hides the button. A positive count shows it and refreshes
			// the digits.
			if (chargesLeft <= 0){
				HideButton();
			}
			else{
				ShowButton();
				UpdateChargeNumbers();
			}
		}
	}
	
	public virtual IEnumerator OnClicked(){
		// Acts only when no popup, tutorial, results or options screen is showing and the level is
		// not finished.
		if (!levelCompletion.showPopupMessage && !levelCompletion.showTutorial && levelCompletion.isGameplayLevel && !levelCompletion.showResultsScreen && !levelCompletion.showOptionsScreen && GameplayInfo.finishedLevel == false){
			if (playerInfo == null) playerInfo = GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
			playerInfo.isClicking = false;
			SwitchPet ();
			ButtonFeedback bF = this.gameObject.AddComponent<ButtonFeedback>();
			yield return new WaitForSeconds(bF.feedbackTime * 0.8f);
		}
	}
	
	public virtual void SwitchPet (){
		if (playerInfo == null) playerInfo = GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
		// Choosing the type the player already has spends no charge.
		if (playerInfo.boxType == boxType) return;
		chargesLeft = PlayerPrefs.GetInt("TransformInto" + boxType, 0);
		if (chargesLeft <= 0) return;
		// The decrement is written back at once and the button hides at zero. A RANDOM button
		// spends its charge here too.
		chargesLeft--;
		PlayerPrefs.SetInt("TransformInto" + boxType, chargesLeft);
		UpdateChargeNumbers();
		if (chargesLeft <= 0) HideButton();
		
		//added to cover randoms..
		if (boxType == BoxType.RANDOM) SwitchToRandom();
		else playerInfo.boxType = boxType;
		
		GameObject ArenaObj = GameObject.Find("PlayArea");
		// Grows the play area by 8 on x and y at most once per level; a scale of 20 becomes 28.
		if (ArenaObj && !increasedPlayArea){
			Vector3 arenaScale = ArenaObj.transform.localScale;
			arenaScale.x += 8;
			arenaScale.y += 8;
			ArenaObj.transform.localScale = arenaScale;
			increasedPlayArea = true;
		}
	}
	
	public virtual void SwitchToRandom (){
		BoxType rBoxType = BoxType.PAPER;
		float rValue = (Random.value);
		if (playerInfo == null) playerInfo = GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
		// Tries four quarter steps upward from the random start, wrapping past 1, until a type other
		// than the current one is found.
		for (int tries = 0; tries < 4; tries++, rValue = (rValue + 0.25f) % 1){
			// For example, 0.6 gives ADHESIVE. If the player is already ADHESIVE, the next try
			// uses 0.85 and picks SPIDER.
			if (rValue > 0.75f) rBoxType = BoxType.SPIDER;
			else if (rValue > 0.50f) rBoxType = BoxType.ADHESIVE;
			else if (rValue > 0.25f) rBoxType = BoxType.RUBBER;
			else rBoxType = BoxType.PAPER;
			if (rBoxType != playerInfo.boxType){
				playerInfo.boxType = rBoxType;
				break;
			}
		}
	}
	
	public virtual void UpdateChargeNumbers(){
		chargesLeft = PlayerPrefs.GetInt("TransformInto" + boxType, 0);
		// Only the display is capped at 99; the stored count can be higher.
		if (chargesLeft > 99) chargeNumbers.SetValue(99);
		else chargeNumbers.SetValue(chargesLeft);
	}
	
	public virtual void ShowButton(){
		Vector3 position = transform.localPosition;
		// Showing puts the button at z 1.1 and hiding moves it to z -200. With allowHide false,
		// HideButton leaves it where it is.
		position.z = 1.1f;
		transform.localPosition = position;
	}
	
	public virtual void HideButton(){
		if (allowHide){
			Vector3 position = transform.localPosition;
			position.z = -200;
			transform.localPosition = position;
		}
	}
}
