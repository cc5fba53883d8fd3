/*
 * A pressure switch touched by PlayerBox or MimicBox. On contact, when no animation is running, it
 * sets or flips stateOn, swaps the sprite cell and plays the matching sound. It then pushes the
 * state to each linked Movement or toggles each linked Teleportador. Update shrinks the switch
 * along x or y until its world size reaches 1, then grows it back at half of resizeOutSpeed to 1.5
 * world units. Links are drawn in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchLink
{
	public Transform targetTransform;
	public string componentName;

	public SwitchLink()
	{
		componentName = string.Empty;
	}
}

[Serializable]
public class IntVector2
{
	public int x;
	public int y;

	public IntVector2()
	{
	}
}

[Serializable]
public class TouchSwitch:MonoBehaviour
{
	public bool stateOn;
	public bool turnOnOnly;
	public bool goIn;
	public bool goOut;
	public bool useScaleX;
	public AudioClip switchOnSound;
	public AudioClip switchOffSound;
	public SwitchLink[] switchLinks;
	public IntVector2 posOn;
	public IntVector2 posOff;
	public float resizeInSpeed;
	public float resizeOutSpeed;

	public TouchSwitch()
	{
		turnOnOnly =
			true;
		useScaleX =
			true;
		resizeInSpeed = 4;
		resizeOutSpeed = 1;
	}

	public virtual void Update()
	{
		// Ratio of world to local scale, which turns world-unit speeds into local-scale steps; for
		// example, a ratio of 2 with resizeInSpeed 4 shrinks local x by 2 per second and world x
		// by 4.
		float scaleX =
			transform.lossyScale.x / transform.localScale.x;
		float scaleY =
			transform.lossyScale.y / transform.localScale.y;
		float newSize;
		Vector3 newScale;
		if(goIn)
		{
			if(useScaleX)
			{
				if(transform.lossyScale.x > 1)
				{
					newSize = transform.localScale.x - resizeInSpeed / scaleX * Time.deltaTime;
					newScale = transform.localScale;
					newScale.x = newSize;
					transform.localScale = newScale;
				}
				else
				{
					goIn = false;
					goOut = true;
				}
			}
			else
			{
				if(transform.lossyScale.y > 1)
				{
					newSize = transform.localScale.y - resizeInSpeed / scaleY * Time.deltaTime;
					newScale = transform.localScale;
					newScale.y = newSize;
					transform.localScale = newScale;
				}
				else
				{
					goIn = false;
					goOut = true;
				}
			}
		}
		else if(goOut)
		{
			if(useScaleX)
			{
				if(transform.lossyScale.x < 1.5f)
				{
					newSize = transform.localScale.x + resizeOutSpeed / 2 / scaleX * Time.deltaTime;
					newScale = transform.localScale;
					newScale.x = newSize;
					transform.localScale = newScale;
				}
				else
				{
					// Snaps the size to exactly 1.5 world units, since the last growth step can
					// overshoot.
					newSize = 1.5f / scaleX;
					newScale = transform.localScale;
					newScale.x = newSize;
					transform.localScale = newScale;
					goOut = false;
				}
			}
			else
			{
				if(transform.lossyScale.y < 1.5f)
				{
					newSize = transform.localScale.y + resizeOutSpeed / 2 / scaleY * Time.deltaTime;
					newScale = transform.localScale;
					newScale.y = newSize;
					transform.localScale = newScale;
				}
				else
				{
					newSize = 1.5f / scaleY;
					newScale = transform.localScale;
					newScale.y = newSize;
					transform.localScale = newScale;
					goOut = false;
				}
			}
		}
	}

	public virtual void Start()
	{
		if(stateOn)
		{
			SetSprite(posOn);
		}
		else
		{
			SetSprite(posOff);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if( collision.transform.name == "PlayerBox" || collision.transform.name == "MimicBox" )
		{
			// Touches during the shrink or grow are ignored, so a press cannot retrigger the
			// switch mid-animation.
			if(!goIn && !goOut)
			{
				if(turnOnOnly)
				{
					stateOn =
						true;
					goIn =
						true;
					SetSprite(posOn);
				}
				else
				{
					stateOn = !stateOn;
					goIn =
						true;
					if(stateOn)
					{
						SetSprite(posOn);
					}
					else
					{
						SetSprite(posOff);
					}
				}
				AudioClip switchSound = null;
				if(stateOn)
				{
					switchSound = switchOnSound;
				}
				else
				{
					switchSound = switchOffSound;
				}
				// The volume is set on the source before PlayOneShot, scaling the sound by the
				// effects volume boosted 1.5 times.
				gameObject.audio.volume = GameplayInfo.effectsVolume * 1.5f;
				gameObject.audio.PlayOneShot(switchSound);
				for(var i = 0; i < switchLinks.Length; i++)
				{
					if(switchLinks[i].targetTransform)
					{
						if(switchLinks[i].componentName == "Movement")
						{
							Movement movClass = ((Movement)switchLinks[i].targetTransform.gameObject.GetComponent(typeof(Movement)));
							movClass.stateOn =
								stateOn;
						}
						else if(switchLinks[i].componentName == "Teleportador")
						{
							Teleportador telClass = ((Teleportador)switchLinks[i].targetTransform.gameObject.GetComponent(typeof(Teleportador)));
							// Teleportador links toggle their own state instead of copying
							// stateOn, so two switches linked to one Teleportador each flip it.
							telClass.stateOn =
								!telClass.stateOn;
						}
					}
				}
			}
		}
	}

	public virtual void SetSprite(IntVector2 pos)
	{
		Sprite spr = ((Sprite)gameObject.GetComponent(typeof(Sprite)));
		spr.lowerLeftPixel.x =
			pos.x;
		spr.lowerLeftPixel.y =
			pos.y;
		spr.Init();
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.cyan;
		for(var i = 0; i < switchLinks.Length; i++)
		{
			if(switchLinks[i].targetTransform != null)
			{
				Gizmos.DrawLine(switchLinks[i].targetTransform.transform.position, transform.position);
			}
		}
	}

	public virtual void Main()
	{
	}
}
