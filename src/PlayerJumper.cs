/// <summary>
/// A component whose only method, Update, does nothing each frame.
/// </summary>
[System.Serializable]
public class PlayerJumper : UnityEngine.MonoBehaviour{

	public void Update(){
	}
}
