using UnityEngine;

[System.Serializable]
public class ZDeath : MonoBehaviour {
	public Transform jogador;



	/// <summary>
	/// Falls back to the object named PlayerBox when no player was assigned.
	/// </summary>
	public void Awake () {
	if (!jogador) {
		GameObject playerBoxObject = GameObject.Find("PlayerBox");
		if (playerBoxObject) {
			jogador = playerBoxObject.transform;
		}
	}
	
	
	}
	
	
	

    public void FixedUpdate () {
        // Starts the death coroutine every physics step while the player stays below this line, so
        // Death is asked repeatedly.
        if (jogador.transform.position.y < transform.position.y) {
                jogador.GetComponent<PlayerInfo>().StartCoroutine(
			            jogador.GetComponent<PlayerInfo>().Death(
			                  transform.position, true, false, false, false, false)
			                  ); 
        }
    }

    /// <summary>
    /// Draws the death line 1000 units wide in the editor.
    /// </summary>
    public void OnDrawGizmos () {
	Vector3 leftVector = new Vector3(transform.position.x-500, transform.position.y, 0);
   	Vector3 rightVector = new Vector3(transform.position.x+500, transform.position.y, 0);

	Gizmos.color = Color.red;
	Gizmos.DrawLine(leftVector, rightVector);

    }

}
