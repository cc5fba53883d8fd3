/*
 * A trigger area that sets the boxType of a player or mimic to its boxType when the player or
 * mimic enters, and to defaultBoxType when it leaves.
 */
using System;
using UnityEngine;
[Serializable]
public class PetSwitchField : MonoBehaviour
{
    public BoxType boxType;
    public BoxType defaultBoxType;
    public virtual void OnTriggerStay(Collider other)
    {
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        UpdateBoxType(other, boxType);
    }
    public virtual void OnTriggerExit(Collider other)
    {
        UpdateBoxType(other, defaultBoxType);
    }
    /// <summary>
    /// The boxType parameter hides the field of the same name, so the value passed in is used.
    /// Trigger colliders are ignored, and a PlayerInfo takes precedence over a MimicInfo on the
    /// same object.
    /// </summary>
    public virtual void UpdateBoxType(Collider other, BoxType boxType)
    {
        if (!other.collider.isTrigger) if ((other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo) != null)
            {
                (other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo).boxType = boxType;
            }
            else if ((other.gameObject.GetComponent(typeof(MimicInfo)) as MimicInfo) != null)
            {
                (other.gameObject.GetComponent(typeof(MimicInfo)) as MimicInfo).boxType = boxType;
            }
    }
    public virtual void Main()
    {
    }
}
