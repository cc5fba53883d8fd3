[System.Serializable]
public class HideForChallenge : UnityEngine.MonoBehaviour {
	private float startPosZ;

	public void Awake(){
		// z is stored and restored when the level is not a challenge.
		startPosZ=transform.localPosition.z;
	}

	public void OnLevelWasLoaded (){
		if (WChallenge.isChallenge){
			UnityEngine.Vector3 pos = transform.localPosition;
			pos.z = -100;
			transform.localPosition = pos;
		}else{
			UnityEngine.Vector3 pos = transform.localPosition;
			pos.z = startPosZ;
			transform.localPosition = pos;
		}
	}
	
	public void Main(){}
}
