/*
 * Moves this object's local position onto a target value along one axis chosen in the Inspector,
 * leaving the other two coordinates unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class AxisBoolean
{
    public bool x = false;
    public bool y = false;
    public bool z = false;
}

[Serializable]
public class AdjustPositionForDevice : MonoBehaviour
{
    public AxisBoolean adjustAxis;
    public Vector3 ipadPos;
    public Vector3 iphone4Pos;
    public Vector3 iphone5Pos;

    public virtual void Start()
    {
    }

    public virtual void AdjustPosition(Vector3 targetPos)
    {
        // Checks run in x, y, z order and stop at the first ticked axis, so with x and y both
        // ticked only x is copied. Each branch copies the position, edits it and writes it back
        // because Vector3 is a value type.
        if (adjustAxis.x){
            var localPos = transform.localPosition;
            localPos.x = targetPos.x;
            transform.localPosition = localPos;
        }else if (adjustAxis.y){
            var localPos2 = transform.localPosition;
            localPos2.y = targetPos.y;
            transform.localPosition = localPos2;
        }else if (adjustAxis.z){
            var localPos3 = transform.localPosition;
            localPos3.z = targetPos.z;
            transform.localPosition = localPos3;
        }
    }
}
