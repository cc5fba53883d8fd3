/*
 * MonoBehaviour with one virtual method, AngleBetween, whose body is empty.
 */
using UnityEngine;

[System.Serializable]
public class MathExtented : MonoBehaviour {
	
	public virtual void AngleBetween (){
	}
}
