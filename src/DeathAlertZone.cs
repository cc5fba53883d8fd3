/*
 * Sets the player's deathAlert flag on each physics step the player box stays inside this trigger,
 * and outlines the zone in yellow in the scene view.
 */
using UnityEngine;

[System.Serializable]
public class DeathAlertZone : MonoBehaviour
{
    public DeathAlertZone()
    {
    }
    public virtual void OnTriggerStay(Collider other)
    {
        // Only ever sets the flag to true; nothing here clears it when the player leaves.
        if (other.name == "PlayerBox")
            (other.GetComponent(typeof(PlayerInfo)) as PlayerInfo).deathAlert = true;
    }
    public virtual void OnDrawGizmos()
    {
        // Corners come from lossyScale about the position at z = 0, as in CheckPoint.
        Vector3 pointA = new Vector3(transform.position.x - transform.lossyScale.x / 2, transform.position.y - transform.lossyScale.y / 2, 0);
        Vector3 pointB = new Vector3(transform.position.x + transform.lossyScale.x / 2, transform.position.y - transform.lossyScale.y / 2, 0);
        Vector3 pointC = new Vector3(transform.position.x + transform.lossyScale.x / 2, transform.position.y + transform.lossyScale.y / 2, 0);
        Vector3 pointD = new Vector3(transform.position.x - transform.lossyScale.x / 2, transform.position.y + transform.lossyScale.y / 2, 0);
        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(pointA, pointD);
        Gizmos.DrawLine(pointB, pointC);
        Gizmos.DrawLine(pointB, pointA);
        Gizmos.DrawLine(pointC, pointD);
    }

}
