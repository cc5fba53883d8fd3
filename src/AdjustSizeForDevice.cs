/*
 * Shrinks this object's local x and y scale by a fixed factor each time AdjustSize is called,
 * leaving z unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class AdjustSizeForDevice : MonoBehaviour
{
    private float targetScale = 0.85f;

    public virtual void Start()
    {
    }

    public virtual void AdjustSize()
    {
        // Repeated calls compound, so a scale of 1 becomes 0.85 and then 0.7225.
        var scaleX = transform.localScale.x * targetScale;
        var localScale = transform.localScale;
        localScale.x = scaleX;
        transform.localScale = localScale;

        var scaleY = transform.localScale.y * targetScale;
        var localScale2 = transform.localScale;
        localScale2.y = scaleY;
        transform.localScale = localScale2;
    }
}
