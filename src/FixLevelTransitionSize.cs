/// <summary>
/// Sets the object to 0.9 scale with no rotation at start. If its own Movement is off, it turns off
/// every Movement on the object and its children, checks every two seconds until its own turns on,
/// then turns them all back on. The component then destroys itself.
/// </summary>
[System.Serializable]
public class FixLevelTransitionSize : UnityEngine.MonoBehaviour {
	public FixLevelTransitionSize (){}

	public System.Collections.IEnumerator Start(){
		transform.localScale = new UnityEngine.Vector3(0.9f, 0.9f, 1);
		transform.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
		if (this.gameObject.GetComponent<Movement>().stateOn==false){
			Movement[] chMoves = this.gameObject.GetComponentsInChildren<Movement>();
			foreach (Movement mov in chMoves) mov.stateOn=false;
			while(true){
				yield return new UnityEngine.WaitForSeconds (2);
				if(this.gameObject.GetComponent<Movement>().stateOn==true){
					foreach (Movement mov in chMoves) mov.stateOn=true;
					break;
				}
			}
		}
		UnityEngine.Object.Destroy(this);
	}

	public void Main(){}
}
