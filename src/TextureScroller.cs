/// <summary>
/// Outside the Preloader scene, each LateUpdate advances the main texture offset by scrollSpeed
/// times the frame time. When checkState is set, it scrolls only while the object's Movement is on.
/// </summary>
[System.Serializable]
public class TextureScroller : UnityEngine.MonoBehaviour {
	public bool checkState = false;
	public UnityEngine.Vector2 scrollSpeed;
	public bool useRealTime = false;
	public UnityEngine.Vector2 curOffset ;

	public void LateUpdate(){
		if (UnityEngine.Application.loadedLevelName != "Preloader"){
			if (!checkState || (checkState && this.gameObject.GetComponent<Movement>().stateOn))
			  ScrollTexture();
		}
	}
	
	public void ScrollTexture(){
		curOffset = this.renderer.material.GetTextureOffset("_MainTex");
		float dt;
		// Real delta time is used only when requested and below one second; otherwise Unity's
		// scaled deltaTime applies.
		if(useRealTime && !(GameplayInfo.realDeltaTime >= 1))
		 dt=GameplayInfo.realDeltaTime;
		else 
		 dt=UnityEngine.Time.deltaTime;
		curOffset.x += scrollSpeed.x * dt;
     	curOffset.y += scrollSpeed.y * dt;
		// Wraps each axis back by one unit; for example, 0.98 plus 0.05 becomes 0.03.
		if( curOffset.x > 1) curOffset.x -= 1;
		else if( curOffset.x < -1) curOffset.x += 1;
		if( curOffset.y > 1) curOffset.y -= 1;
		else if( curOffset.y < -1) curOffset.y += 1;
		this.renderer.material.SetTextureOffset("_MainTex", curOffset);
	}
	
	public void Main(){}
}
