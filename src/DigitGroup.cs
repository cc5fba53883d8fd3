/*
 * Spreads a number over the digits array: the last element holds the ones and each earlier element
 * the next power of ten. Each digit is set either at once or as a timed scroll. Places beyond the
 * array's length are dropped.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class DigitGroup : MonoBehaviour
{
    public Digit[] digits;

    public virtual void SetValue (float value)
    {
        // Each pass divides by 10, floors, and rounds the fraction times 10. For example, 47
        // becomes 4.7, so the last digit is 7 and 4 carries on. Then 0.4 gives 4 and leaves 0 for
        // the earlier digits.
        for (int i = digits.Length - 1; i >= 0; i--) {
            Digit digit = digits[i].GetComponent<Digit>();
            digit.SetValue(0);
            value = value / 10;
            int intPart = Mathf.FloorToInt(value);
            float decsPart = Mathf.Round((value - intPart) * 10);
            digit.SetValue((int)decsPart);
            value = intPart;
        }

    }

    public virtual void SetValueScroll (float value, float scrollTime)
    {
        UnityEngine.Debug.Log("SPREAD SCROLL: Value = " + value); //debug
        for (int i = digits.Length - 1; i >= 0; i--) {
            Digit digit = digits[i].GetComponent<Digit>();
            digit.SetValue(0);
            value = value / 10;
            int intPart = Mathf.FloorToInt(value);
            float decsPart = Mathf.Round((value - intPart) * 10);
            digit.SetValueScroll((int)decsPart, scrollTime);
            value = intPart;
        }

    }

    public virtual void Main ()
    {
    }
}
