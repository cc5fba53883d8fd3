/// <summary>
/// When ads are removed, by the static flag or the saved preference, stretches the camera viewport
/// to full height; it runs on start, on each level load and from DeleteAds.
/// </summary>
[System.Serializable]
public class AdjustCamera : UnityEngine.MonoBehaviour{
	public void Start(){
		UpdateViewportArea();
	}
	
	public void OnLevelWasLoaded(){
		UpdateViewportArea();
	}
	
	public void UpdateViewportArea(){
		if (GameplayInfo.adsRemoved==1 || UnityEngine.PlayerPrefs.GetInt("PetItOut.adsRemoved")==1){
			UnityEngine.Rect rect = this.camera.rect;
			rect.height=1;
			this.camera.rect = rect;
		}
	}
	
	public void DeleteAds(){
		UpdateViewportArea();
	}
	
	public void Main(){}
}
