/// <summary>
/// Finds the player box at start, then every frame sets the trail's first material texture to
/// trailTextures at the player's boxIndex.
/// </summary>
[System.Serializable]
public class TrailMaterial : UnityEngine.MonoBehaviour {
	private UnityEngine.GameObject playerBox ;
	private PlayerInfo playerInfo ;
	private UnityEngine.TrailRenderer trailRenderer ;
	public UnityEngine.Texture[] trailTextures;

	public void Start (){
		playerBox = UnityEngine.GameObject.Find("PlayerBox");
		playerInfo = playerBox.GetComponent<PlayerInfo>();
		trailRenderer = this.gameObject.GetComponent<UnityEngine.TrailRenderer>();
	}
	
	public void Update(){
		// boxIndex must lie within trailTextures.
		trailRenderer.materials[0].mainTexture=trailTextures[playerInfo.boxIndex];
	}
	
	public void Main(){}
}
