/*
 * Switches its collider between solid and trigger each time switchDelay seconds pass, making the
 * object alternately block and let things through. Each switch also moves the Sprite component to
 * one of two atlas positions. lastSwitch starts at 0, so the first switch comes after one full
 * delay.
 */
using System;
using UnityEngine;
[Serializable]
public class OnOffCollision : MonoBehaviour
{
    public float switchDelay = 3f;
    private float lastSwitch;
    public virtual void Start()
    {
        UpdateSprite();
    }
    public virtual void FixedUpdate()
    {
        if (Time.timeSinceLevelLoad > lastSwitch + switchDelay)
        {
            collider.isTrigger = !collider.isTrigger;
            UpdateSprite();
            lastSwitch = Time.timeSinceLevelLoad;
        }
    }
    public virtual void UpdateSprite()
    {
        if (collider.isTrigger) SetSprite(new Vector2(768, 704));
        else SetSprite(new Vector2(768, 576));
    }
    public virtual void SetSprite(Vector2 pos)
    {
        Sprite currentSprite;
        // The Sprite component is looked up by type name; after its lower-left pixel changes, Init
        // is called to reapply it.
        currentSprite = gameObject.GetComponent("Sprite") as Sprite;
        currentSprite.lowerLeftPixel.x = pos.x;
        currentSprite.lowerLeftPixel.y = pos.y;
        currentSprite.Init();
    }
    public virtual void Main()
    {
    }
}
