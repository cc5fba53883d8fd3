/// <summary>
/// Draws a delayed hint image in the chosen language. Tip holds one hint's settings and its
/// per-language textures. In OnGUI, TutorialTips clears isShowing on every tip and then evaluates
/// only tips[0], so the array needs at least one entry. PlayerBox and its PlayerInfo are looked up
/// in Start.
/// </summary>
[System.Serializable]
public class Tip {
	public string name = "Jump Basics";
	public bool isAllowed = true;
	public bool isShowing ;
	public float tipDelay = 5;
	public UnityEngine.Texture imagePortuguese ;
	public UnityEngine.Texture imageEnglish ;
	public UnityEngine.Texture imageSpanish ;
	public UnityEngine.Rect rectangle ;
}
[System.Serializable]
public class TutorialTips : UnityEngine.MonoBehaviour {
	private UnityEngine.GameObject playerBox ;
	private PlayerInfo playerInfo ;
	public System.Type TipOrigin = typeof(UnityEngine.Vector2);
	public Language language;
	public Tip[] tips = new Tip[1];
	
	public void Start(){
		playerBox = UnityEngine.GameObject.Find("PlayerBox");
		playerInfo = playerBox.GetComponent<PlayerInfo>();
	}
	
	public void Update(){
	}
	
	public void OnGUI(){
		for (int n = 0; n < tips.Length; ++n){
			tips[n].isShowing=false;
		}
		// The tip shows once level time passes lastJumpTime plus tipDelay while the player is not
		// clicking; lastJumpTime 10 with delay 5 shows it after 15 s.
		if (tips[0].isAllowed && UnityEngine.Time.timeSinceLevelLoad > playerInfo.lastJumpTime+tips[0].tipDelay && !playerInfo.isClicking){
			tips[0].isShowing=true;
			UnityEngine.GUILayout.BeginArea (tips[0].rectangle);
			// Only the image matching the language value is drawn; any other value draws nothing.
			if (language == Language.PORTUGUESE) UnityEngine.GUILayout.Label (tips[0].imagePortuguese);
			if (language == Language.ENGLISH) UnityEngine.GUILayout.Label (tips[0].imageEnglish);
			if (language == Language.SPANISH) UnityEngine.GUILayout.Label (tips[0].imageSpanish);
			UnityEngine.GUILayout.EndArea();
		}
	}
	
	public void Main(){}
}
