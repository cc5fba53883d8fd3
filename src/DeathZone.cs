/*
 * Turns a region into a killing zone for the object named "PlayerBox": on trigger entry, and on
 * trigger or collision stay when killOnStay is set, it starts PlayerInfo.Death on the player's own
 * component, passing the zone's position and its five cause flags. In the editor it marks the zone
 * with a red X gizmo.
 */
using UnityEngine;

[System.Serializable]
public class DeathZone : MonoBehaviour
{
    /// <summary>
    /// The five cause flags are passed to Death unchanged; what each combination does is decided
    /// there.
    /// </summary>
    public bool fallDeath;
    public bool eletricDeath;
    public bool thornDeath;
    public bool sawDeath;
    public bool mimicDeath;
    /// <summary>
    /// Affects only the gizmo, not the collider or the kill logic.
    /// </summary>
    public bool rotateGizmo;
    /// <summary>
    /// Enables both stay handlers. Without it, only the moment of entry counts.
    /// </summary>
    public bool killOnStay;
    public DeathZone()
    {
    }
    public virtual void Start()
    {
    }
    /// <summary>
    /// Each enter starts a new Death coroutine; with killOnStay, Stay events start one every
    /// physics step while the player remains.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlayerBox")
            (other.GetComponent(typeof(PlayerInfo)) as PlayerInfo).StartCoroutine((other.GetComponent(typeof(PlayerInfo)) as PlayerInfo).Death(transform.position, fallDeath, eletricDeath, thornDeath, sawDeath, mimicDeath));
    }
    public virtual void OnTriggerStay(Collider other)
    {
        if (killOnStay && other.name == "PlayerBox")
            (other.GetComponent(typeof(PlayerInfo)) as PlayerInfo).StartCoroutine((other.GetComponent(typeof(PlayerInfo)) as PlayerInfo).Death(transform.position, fallDeath, eletricDeath, thornDeath, sawDeath, mimicDeath));
    }
    /// <summary>
    /// Handles a solid, non-trigger collider. The class has no OnCollisionEnter, so a solid zone
    /// kills only when killOnStay is set.
    /// </summary>
    public virtual void OnCollisionStay(Collision collision)
    {
        if (killOnStay && collision.collider.name == "PlayerBox")
            (collision.collider.GetComponent(typeof(PlayerInfo)) as PlayerInfo).StartCoroutine((collision.collider.GetComponent(typeof(PlayerInfo)) as PlayerInfo).Death(transform.position, fallDeath, eletricDeath, thornDeath, sawDeath, mimicDeath));
    }
    /// <summary>
    /// Draws a red X across the zone. rotateGizmo swaps width and height for a zone turned 90
    /// degrees.
    /// </summary>
    public virtual void OnDrawGizmos()
    {
        // The corners are placed at z 0 whatever the zone's depth, matching CheckPoint's gizmo.
        Vector3 pointA;
        Vector3 pointB;
        Vector3 pointC;
        Vector3 pointD;
        if (!rotateGizmo)
        {
            pointA = new Vector3(transform.position.x - transform.lossyScale.x / 2, transform.position.y - transform.lossyScale.y / 2, 0);
            pointB = new Vector3(transform.position.x + transform.lossyScale.x / 2, transform.position.y - transform.lossyScale.y / 2, 0);
            pointC = new Vector3(transform.position.x + transform.lossyScale.x / 2, transform.position.y + transform.lossyScale.y / 2, 0);
            pointD = new Vector3(transform.position.x - transform.lossyScale.x / 2, transform.position.y + transform.lossyScale.y / 2, 0);
        }
        else
        {
            pointA = new Vector3(transform.position.x - transform.lossyScale.y / 2, transform.position.y - transform.lossyScale.x / 2, 0);
            pointB = new Vector3(transform.position.x + transform.lossyScale.y / 2, transform.position.y - transform.lossyScale.x / 2, 0);
            pointC = new Vector3(transform.position.x + transform.lossyScale.y / 2, transform.position.y + transform.lossyScale.x / 2, 0);
            pointD = new Vector3(transform.position.x - transform.lossyScale.y / 2, transform.position.y + transform.lossyScale.x / 2, 0);
        }
        Gizmos.color = Color.red;
        // Only the two diagonals A to C and B to D are drawn, so the box outline itself is not
        // shown.
        Gizmos.DrawLine(pointA, pointC);
        Gizmos.DrawLine(pointB, pointD);
    }
}
