/*
 * Records itself as the player's respawn checkpoint when the player box enters its trigger, and
 * outlines its bounds in the scene view.
 */
using UnityEngine;

[System.Serializable]
public class CheckPoint : MonoBehaviour
{
    public CheckPoint()
    {
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlayerBox")
            (other.GetComponent(typeof(PlayerInfo)) as PlayerInfo).lastCheckpoint = transform;
    }
    /// <summary>
    /// Outlines the rectangle spanned by lossyScale around the position, flattened to z = 0, so
    /// parent scaling is included; a scale of (4, 2) at the origin gives corners from (-2, -1) to
    /// (2, 1).
    /// </summary>
    public virtual void OnDrawGizmos()
    {
        Vector3 pointA = new Vector3(transform.position.x - transform.lossyScale.x / 2, transform.position.y - transform.lossyScale.y / 2, 0);
        Vector3 pointB = new Vector3(transform.position.x + transform.lossyScale.x / 2, transform.position.y - transform.lossyScale.y / 2, 0);
        Vector3 pointC = new Vector3(transform.position.x + transform.lossyScale.x / 2, transform.position.y + transform.lossyScale.y / 2, 0);
        Vector3 pointD = new Vector3(transform.position.x - transform.lossyScale.x / 2, transform.position.y + transform.lossyScale.y / 2, 0);
        Gizmos.color = Color.blue;
        // Highlights the active checkpoint in cyan. Runs in the editor too, where a scene may hold
        // no object named "PlayerBox".
        if (GameObject.Find("PlayerBox") && (GameObject.Find("PlayerBox").GetComponent<PlayerInfo>().lastCheckpoint == transform)) Gizmos.color = Color.cyan;
        Gizmos.DrawLine(pointA, pointB);
        Gizmos.DrawLine(pointB, pointC);
        Gizmos.DrawLine(pointC, pointD);
        Gizmos.DrawLine(pointD, pointA);
    }
}
