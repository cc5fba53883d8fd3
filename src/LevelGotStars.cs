/*
 * Shows a star count by setting cell 1 on the Digit of each lit star and cell 0 on the rest,
 * across totalValue stars.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class LevelGotStars : MonoBehaviour
{
    public int totalValue = 4;
    public Transform[] stars;

    public virtual void SetStarCount (int value)
    {
        // stars needs at least totalValue entries. For example, a value of 2 with 4 stars gives 1,
        // 1, 0, 0. A value of 0 or below lights none.
        for (int i = 0; i < totalValue; i++) {
            if (i > totalValue) return;
            if (i < value) {
                ((Digit)stars[i].GetComponent(typeof(Digit))).SetValue(1);
            }
            else {
                ((Digit)stars[i].GetComponent(typeof(Digit))).SetValue(0);
            }

        }

    }

    public virtual void Main ()
    {
    }
}
