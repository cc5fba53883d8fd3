/// <summary>
/// Scales and offsets the main texture so it repeats once every hTextureSize by vTextureSize world
/// units and its pattern shifts with world position. It runs in Awake when alignWhenStart is set.
/// </summary>
[System.Serializable]
public class TextureAligner : UnityEngine.MonoBehaviour {
 	public bool alignWhenStart = true;
 	public bool alignWhenUpdating = false;
 	public bool alignOffset = true;
 	public float vTextureSize = 4.0f;
 	public float hTextureSize = 4.0f;

 	public void Awake() {
		if (alignWhenStart)
		  AlignTexture();
	}

 	public void AlignTexture() {
		// A lossy x scale of 8 with hTextureSize 4 gives 2 repeats; both sizes must be nonzero.
		float newHScale = this.transform.lossyScale.x / hTextureSize;
		float newVScale = this.transform.lossyScale.y / vTextureSize;
		this.renderer.material.SetTextureScale ("_MainTex", new UnityEngine.Vector2(newHScale, newVScale));
		float extraHTiles = this.transform.lossyScale.x - hTextureSize;
		float extraVTiles = this.transform.lossyScale.y - vTextureSize;
		float oldRefX = this.transform.position.x - 1;
		float oldRefY = this.transform.position.y - 1;
		// Each term works out to (position - 1) / textureSize; with scale 8, size 4 and x 5, the
		// final x offset is 1 - 4/8 - 4/4 = -0.5.
		float oldOffsetX = newHScale / this.transform.lossyScale.x * oldRefX;
		float oldOffsetY = newVScale / this.transform.lossyScale.y * oldRefY;
		if (alignOffset) this.renderer.material.SetTextureOffset ("_MainTex", new UnityEngine.Vector2(1-extraHTiles / (hTextureSize*2) - oldOffsetX, 1-extraVTiles / (vTextureSize*2) - oldOffsetY));
	}
	
	public void Main(){}
}
