/// <summary>
/// Switches the camera to perspective with a 55 degree field of view, or 65 in the macOS editor or
/// on desktop devices, and scales the nested Background child to 58 by 45.
/// </summary>
[System.Serializable]
public class PerspectiveCamera : UnityEngine.MonoBehaviour {
	public void Start() {
		this.camera.orthographic = false;
		UnityEngine.Transform backTrans = transform.Find("Background").Find("Background");
		this.camera.fieldOfView = 55;
		backTrans.localScale = new UnityEngine.Vector3(58,45,1);
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor || UnityEngine.SystemInfo.deviceType == UnityEngine.DeviceType.Desktop){
			this.camera.fieldOfView = 65;
			backTrans.localScale = new UnityEngine.Vector3(58,45,1);
		}
	}
	
	public void Main(){}
}
