using UnityEngine;

[System.Serializable]
public class KeepLocalPosition : MonoBehaviour {
	Vector3 originalPos;


	/// <summary>
	/// localPosition is read in Start and written in Update.
	/// </summary>
	public void Start () {//Do not localPosition on Awake()
		originalPos = transform.localPosition;		
	}


	public void Update() {//cannot localPosition on LateUpdate()
		transform.localPosition = originalPos;
	}
}
