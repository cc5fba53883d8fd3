/*
 * On collision, the player box is told to play its own bounce sound; anything else makes this
 * object play its clip, louder for faster impacts.
 */
using UnityEngine;

[System.Serializable]
public class BorrachaSound : MonoBehaviour
{
    public BorrachaSound()
    {
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name == "PlayerBox")
            (collision.collider.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo).BounceSoundEffect();
        else{
		gameObject.audio.PlayOneShot(gameObject.audio.clip, GameplayInfo.effectsVolume * collision.relativeVelocity.magnitude/4);}
    }
}
