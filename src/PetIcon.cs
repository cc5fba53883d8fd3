/*
 * Moves a sprite's lower-left pixel to select an icon frame from the loaded level's tier. Start
 * records the sprite's starting corner and frame size. Each numeric level load then maps the
 * thousands block to a value from 1 to 11, and SetValue shifts the sprite window to that frame and
 * reinitializes it.
 */
using System;
using UnityEngine;

[Serializable]
public class PetIcon : MonoBehaviour
{
    private int hSize;

    private int vSize;

    private int startX;

    private int startY;
    
    public virtual void Start()
    {
        Sprite sprite = gameObject.GetComponent("Sprite") as Sprite;
        startX = (int)sprite.lowerLeftPixel.x;
        startY = (int)sprite.lowerLeftPixel.y;
        hSize = (int)sprite.pixelDimensions.x;
        vSize = (int)sprite.pixelDimensions.y;
    }
    
    public virtual void OnLevelWasLoaded()
    {
        string text = Application.loadedLevelName;
        // Named non-level scenes are skipped, and every other name is parsed as a level number.
        if (text != "Preloader" && text != "Loading" && text != "MainMenu" && text != "StoryOpenning" && text != "BubbleOpenning")
        {
            int num = global::UnityScript.Lang.UnityBuiltins.parseInt(Application.loadedLevelName);
            // Each thousand-wide block gives one value, so 2500 gives 3. Numbers of 11000 or more
            // set nothing.
            if (num < 1000)
            {
                SetValue(1);
            }
            else if (num < 2000)
            {
                SetValue(2);
            }
            else if (num < 3000)
            {
                SetValue(3);
            }
            else if (num < 4000)
            {
                SetValue(4);
            }
            else if (num < 5000)
            {
                SetValue(5);
            }
            else if (num < 6000)
            {
                SetValue(6);
            }
            else if (num < 7000)
            {
                SetValue(7);
            }
            else if (num < 8000)
            {
                SetValue(8);
            }
            else if (num < 9000)
            {
                SetValue(9);
            }
            else if (num < 10000)
            {
                SetValue(10);
            }
            else if (num < 11000)
            {
                SetValue(11);
            }
        }
    }
    
    public virtual void SetValue(int value)
    {
        Sprite sprite = gameObject.GetComponent("Sprite") as Sprite;
        // Values above 6 use the row two frame heights up and restart at 1, so value 8 becomes 2
        // on row vSize*2.
        if (value > 6)
        {
            value -= 6;
            sprite.lowerLeftPixel.y = vSize * 2;
        }
        else
        {
            sprite.lowerLeftPixel.y = vSize;
        }
        int spriteMultiplier = GameplayInfo.GetSpriteMultiplier();
        // Columns count leftward from x = 944 times the multiplier: with multiplier 1, hSize 64
        // and value 2, x is 944 - 128 = 816.
        sprite.lowerLeftPixel.x = 944 * spriteMultiplier - value * hSize;
        sprite.Init();
    }
}
