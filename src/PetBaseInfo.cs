/*
 * Component whose constructor and virtual SetInfo both have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class PetBaseInfo : MonoBehaviour
{
    public PetBaseInfo()
    {
    }

    public virtual void SetInfo()
    {
    }
}
