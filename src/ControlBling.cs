/*
 * Flashes three light sprites in turn, one every 1.5 seconds: each flash activates a light and
 * replays its scale and alpha tweens, and the scale tween's finish handler deactivates that light
 * again.
 */
using UnityEngine;
using System.Collections;

public class ControlBling : MonoBehaviour
{
    private GameObject Spritelight1;
    private GameObject Spritelight2;
    private GameObject Spritelight3;
    /// <summary>
    /// Which light flashes next, 1 to 3.
    /// </summary>
    private int index;

    void Start()
    {
        index = 1;
        Spritelight1 = GameObject.Find("Sprite (light1)");
        Spritelight2 = GameObject.Find("Sprite (light2)");
        Spritelight3 = GameObject.Find("Sprite (light3)");

        // Separate handlers tie each scale tween's finish to hiding its own light; the alpha tween
        // has no handler, so only the scale duration decides when the light disappears.
        Spritelight1.GetComponent<TweenScale>().onFinished += DestroyBling1;
        Spritelight2.GetComponent<TweenScale>().onFinished += DestroyBling2;
        Spritelight3.GetComponent<TweenScale>().onFinished += DestroyBling3;

        StartCoroutine("ControlPointAni");
    }

    void DestroyBling1(UITweener tween)
    {
        Spritelight1.SetActive(false);
    }

    void DestroyBling2(UITweener tween)
    {
        Spritelight2.SetActive(false);
    }

    void DestroyBling3(UITweener tween)
    {
        Spritelight3.SetActive(false);
    }

    /// <summary>
    /// Runs until the object is disabled or the coroutine is stopped by name.
    /// </summary>
    IEnumerator ControlPointAni()
    {
        while (true)
        {
            switch (index)
            {
                case 1:
                    {
                        Spritelight1.SetActive(true);
                        // Reset before Play restarts the tween from its start value even if a
                        // previous run already finished.
                        Spritelight1.GetComponent<TweenScale>().Reset();
                        Spritelight1.GetComponent<TweenScale>().Play(true);
                        Spritelight1.GetComponent<TweenAlpha>().Reset();
                        Spritelight1.GetComponent<TweenAlpha>().Play(true);
                    } break;

                case 2:
                    {
                        Spritelight2.SetActive(true);
                        Spritelight2.GetComponent<TweenScale>().Reset();
                        Spritelight2.GetComponent<TweenScale>().Play(true);
                        Spritelight2.GetComponent<TweenAlpha>().Reset();
                        Spritelight2.GetComponent<TweenAlpha>().Play(true);
                    } break;
                case 3:
                    {
                        Spritelight3.SetActive(true);
                        Spritelight3.GetComponent<TweenScale>().Reset();
                        Spritelight3.GetComponent<TweenScale>().Play(true);
                        Spritelight3.GetComponent<TweenAlpha>().Reset();
                        Spritelight3.GetComponent<TweenAlpha>().Play(true);
                    } break;
            }
            
            // Wraps 3 back to 1, giving the order 1, 2, 3, 1, 2, ..., so each light flashes every
            // 4.5 seconds.
            index++;
            if (index > 3)
                index = 1;

            yield return new WaitForSeconds(1.5f);
        }
    }
}
