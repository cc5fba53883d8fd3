/*
 * Sets the jump direction mode of a player or mimic body inside this trigger to the configured
 * mode while it enters or stays, and back to DEFAULT when it leaves.
 */
using UnityEngine;

[System.Serializable]
public class CrazeField : MonoBehaviour
{
    public JumpDirectionMode jumpDirectionMode;
    public CrazeField()
    {
    }
    public virtual void OnTriggerStay(Collider other)
    {
        UpdateCraze(other, jumpDirectionMode);
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        UpdateCraze(other, jumpDirectionMode);
    }
    public virtual void OnTriggerExit(Collider other)
    {
        UpdateCraze(other, JumpDirectionMode.DEFAULT);
    }
    public virtual void UpdateCraze(Collider other, JumpDirectionMode jumpDirectionMode)
    {
        // Trigger colliders are ignored; PlayerInfo is set when present, and MimicInfo is tried
        // only when PlayerInfo is absent.
        if (!other.collider.isTrigger) if ((other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo) != null) (other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo).jumpDirectionMode = jumpDirectionMode;
            else if ((other.gameObject.GetComponent(typeof(MimicInfo)) as MimicInfo) != null) (other.gameObject.GetComponent(typeof(MimicInfo)) as MimicInfo).jumpDirectionMode = jumpDirectionMode;
    }
}
