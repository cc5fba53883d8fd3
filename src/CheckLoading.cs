/// <summary>
/// A component with no state or behaviour; its one method, Main, is empty.
/// </summary>
[System.Serializable]
public class CheckLoading : UnityEngine.MonoBehaviour{
	public void Main(){}
}
