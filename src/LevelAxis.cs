/*
 * Component whose Update and Main are empty, so it adds no behaviour of its own.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class LevelAxis : MonoBehaviour
{
    public virtual void Update ()
    {
    }

    public virtual void Main ()
    {
    }
}
