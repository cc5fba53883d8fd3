/// <summary>
/// Keeps the object parked at z 100 until SetOn schedules it. Once the real-time delay passes,
/// Update brings it forward to z -0.9; if OnClickButtonNext comes first, it moves to z -1 at once.
/// Every level load resets the schedule.
/// </summary>
[System.Serializable]
public class ImprovedResult : UnityEngine.MonoBehaviour {
	public bool setOn = false;
	public float timeToSetOn ;
	public bool isOn = false;

	public void Start (){
		UnityEngine.Vector3 pos = transform.localPosition;
		pos.z = 100;
		transform.localPosition = pos;
	}
	
	public void OnLevelWasLoaded(){
		isOn = false;
		setOn = false;
		timeToSetOn = 0;
		UnityEngine.Vector3 pos = transform.localPosition;
		pos.z = 100;
		transform.localPosition = pos;
	}
	
	public void SetOn (float value){
		setOn = true;
		// Unity's time scale does not stretch this delay, because it uses real time: SetOn(1.5) at
		// 20 s shows the object after 21.5 s.
		timeToSetOn = UnityEngine.Time.realtimeSinceStartup + value;
	}
	
	public void Update(){
		if (isOn == false && setOn == true && UnityEngine.Time.realtimeSinceStartup > timeToSetOn){
			isOn = true;
			UnityEngine.Vector3 pos = transform.localPosition;
			pos.z = -0.9f;
			transform.localPosition = pos;
		}
	}
	
	public void OnClickButtonNext(){
		if (isOn == false && setOn == true){
			isOn = true;
			UnityEngine.Vector3 pos = transform.localPosition;
			pos.z = -1;
			transform.localPosition = pos;
		}
	}

	public void Main(){}
}
