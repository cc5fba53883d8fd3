/*
 * Shows one numeral by moving a sprite's lower-left pixel one cell per unit, vertically through
 * SetValue or sideways through SetValueHorizontal. The delay and scroll setters show 0 and then
 * arm flags and deadlines that Update checks each frame. A delayed digit jumps to its target at
 * delayStop. A scrolling digit steps through values every scrollStep seconds and settles on the
 * target at scrollStop. OnClickButtonNext cuts any pending delay or scroll short. Start must run
 * before any setter, because the setters write through the cached sprite.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[RequireComponent(typeof(Sprite))]
[Serializable()]
public class Digit : MonoBehaviour
{
    private Sprite sprite;
    private int verticalSize;
    private int horizontalSize;
    private int startY;
    private int startX;
    private int maxY;
    private float curValue;
    private float curValueH;
    private int targetValue;
    private float delayStop;
    /// <summary>
    /// This is the time between scroll steps. A horizontal scroll with a positive target raises it
    /// to 0.2 s, and nothing shown lowers it again.
    /// </summary>
    private float scrollStep = 0.1f;
    private float scrollNextStep;
    private float scrollStop;
    private bool isDelaying;
    private bool isDelayingH;
    private bool isScrolling;
    private bool isScrollingH;

    public virtual void Start ()
    {
        sprite = this.gameObject.GetComponent<Sprite>();
        startY = (int)sprite.lowerLeftPixel.y;
        startX = (int)sprite.lowerLeftPixel.x;
        verticalSize = (int)sprite.pixelDimensions.y;
        horizontalSize = (int)sprite.pixelDimensions.x;
        // For example, startY 0 and a cell height of 32 give 288, the bottom of the cell for 9.
        maxY = startY + (verticalSize * 9);
    }

    public virtual void Update ()
    {
        // While a delay flag is set, no scroll step runs, even if a scroll is also armed.
        if (isDelaying || isDelayingH) {
            if (!(Time.realtimeSinceStartup <= delayStop)) {
                // A vertical delay jumps to the target only if no vertical scroll is running. The
                // horizontal delay is tried only when that vertical case does not apply.
                if (isDelaying && !isScrolling) {
                    this.SetValue(targetValue);
                }
                else {
                    if (isDelayingH && !isScrollingH) {
                        this.SetValueHorizontal(targetValue);
                    }

                }

                isDelaying = false;
                isDelayingH = false;
            }

        }
        else {
            if (isScrolling || isScrollingH) {
                // Past scrollStop the digit lands on targetValue, wherever the cycle has reached.
                if (!(Time.realtimeSinceStartup <= scrollStop)) {
                    if (isScrolling) {
                        this.SetValue(targetValue);
                    }
                    else {
                        if (isScrollingH) {
                            this.SetValueHorizontal(targetValue);
                        }

                    }

                    isScrolling = false;
                    isScrollingH = false;
                }
                else {
                    if (!(Time.realtimeSinceStartup <= scrollNextStep)) {
                        // A horizontal scroll stops as soon as the cycle meets the target, leaving
                        // it shown. A vertical scroll keeps cycling until scrollStop.
                        if (isScrollingH && curValue == targetValue) {
                            isScrollingH = false;
                        }
                        else {
                            curValue++;
                            // Wraps the counter, vertically after 9 and horizontally after 5, so
                            // the horizontal cycle only shows 0 to 5.
                            if (curValue >= 10 && isScrolling || curValue >= 6 && isScrollingH) {
                                curValue = 0;
                            }

                            if (isScrolling) {
                                this.SetValue((int)curValue);
                            }
                            else {
                                if (isScrollingH) {
                                    this.SetValueHorizontal((int)curValue);
                                }

                            }

                            // The next step is timed from now, so a late frame delays later steps
                            // rather than skipping them.
                            scrollNextStep = Time.realtimeSinceStartup + scrollStep;
                        }

                    }

                }

            }

        }

    }

    public virtual void OnClickButtonNext ()
    {
        UnityEngine.MonoBehaviour.print("OnClickButtonNext");
        // If vertical and horizontal work are both pending, only the vertical target is applied,
        // but all four flags are still cleared.
        if (isDelaying || isDelayingH || isScrolling || isScrollingH) {
            if (isScrolling || isDelaying) {
                this.SetValue(targetValue);
            }
            else {
                if (isScrollingH || isDelayingH) {
                    this.SetValueHorizontal(targetValue);
                }

            }

            isDelaying = false;
            isDelayingH = false;
            isScrolling = false;
            isScrollingH = false;
        }

    }

    public virtual void SetValueScroll (int value, float scrollTime)
    {
        this.SetValue(0);
        targetValue = value;
        // The cycle starts from the target itself, so target 7 shows 0, then 8, 9, 0, 1, and so
        // on, then 7 at scrollStop.
        curValue = (float)targetValue;
        scrollStop = Time.realtimeSinceStartup + scrollTime;
        isScrolling = true;
    }

    public virtual void SetValueHorizontalScroll (int value, float scrollTime)
    {
        this.SetValueHorizontal(0);
        targetValue = value;
        curValue = 0f;
        scrollStop = Time.realtimeSinceStartup + scrollTime;
        // A target of 0 arms no scroll and leaves the 0 already shown.
        if (targetValue > 0) {
            scrollStep = 0.2f;
            isScrollingH = true;
        }

    }

    public virtual void SetValue (int value)
    {
        // For example, startY 0, height 32 and value 3 give y = 96, three cells up.
        sprite.lowerLeftPixel.y = startY + (value * verticalSize);
        sprite.Init();
    }

    public virtual void SetValueDelay (int value, float delay)
    {
        this.SetValue(0);
        targetValue = value;
        delayStop = Time.realtimeSinceStartup + delay;
        isDelaying = true;
    }

    public virtual void SetValueHorizontalDelay (int value, float delay)
    {
        this.SetValueHorizontal(0);
        targetValue = value;
        delayStop = Time.realtimeSinceStartup + delay;
        isDelayingH = true;
    }

    public virtual void SetValueHorizontal (int value)
    {
        sprite.lowerLeftPixel.x = startX + (value * horizontalSize);
        sprite.Init();
    }

    public virtual void Main ()
    {
    }
}
