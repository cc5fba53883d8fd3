/// <summary>
/// Kills the player when this trigger overlaps at least minCollidersToDeath solid colliders at
/// once; the player box, the spheres and the touch switch are ignored by name.
/// </summary>
[System.Serializable]
public class SmashDeath : UnityEngine.MonoBehaviour {
	public int minCollidersToDeath = 2;
	public int numColliders ;
	public PlayerInfo playerInfo ;
	
	public void Start (){
		playerInfo = UnityEngine.GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
	}
	
	public void OnTriggerStay (UnityEngine.Collider other){
		string colName = other.collider.gameObject.name;
		if (colName !="PlayerBox" && colName !="Sphere" && colName !="TouchSwitch" && colName !="SmashSphere" && !other.collider.isTrigger) ++numColliders;
	}
	
	/// <summary>
	/// Unity runs FixedUpdate before each step's trigger callbacks, so this check sees the count
	/// gathered in the previous step and then clears it.
	/// </summary>
	public void FixedUpdate(){
		if (numColliders >= minCollidersToDeath){
			UnityEngine.Debug.Log ("Morte por Esmagamento!");
			playerInfo.StartCoroutine_Auto (playerInfo.Death (this.transform.position, false, false, false, false, false));
		}
		numColliders = 0;
	}
	
	public void Main (){}
}
