/*
 * Lights five stereo sprites in sequence: every 3.5 seconds the coroutine plays light 1's scale
 * and alpha tweens forward, and each alpha tween's finish drives a small state machine that plays
 * the current light in reverse, then the next light forward, until all five have gone out and
 * back.
 */
using UnityEngine;
using System.Collections;

public class ControlStereo : MonoBehaviour
{
    /// <summary>
    /// Current light, 1 to 5; 6 ends the chain until the coroutine sets it back to 1.
    /// </summary>
    private int StereoIndex;
    /// <summary>
    /// Direction for the next Play call: false plays in reverse, true plays forward.
    /// </summary>
    private bool StereoScale;
    private GameObject Stereo1_lit;
    private GameObject Stereo2_lit;
    private GameObject Stereo3_lit;
    private GameObject Stereo4_lit;
    private GameObject Stereo5_lit;

    // Use this for initialization
    void Start()
    {
        StereoScale = false;
        StereoIndex = 1;

        Stereo1_lit = GameObject.Find("Sprite (Stereo1)_lit");
        Stereo2_lit = GameObject.Find("Sprite (Stereo2)_lit");
        Stereo3_lit = GameObject.Find("Sprite (Stereo3)_lit");
        Stereo4_lit = GameObject.Find("Sprite (Stereo4)_lit");
        Stereo5_lit = GameObject.Find("Sprite (Stereo5)_lit");

        // All five alpha tweens share one handler, so any of them finishing advances the same
        // sequence; the scale tweens have none.
        Stereo1_lit.GetComponent<TweenAlpha>().onFinished += StereotAni;
        Stereo2_lit.GetComponent<TweenAlpha>().onFinished += StereotAni;
        Stereo3_lit.GetComponent<TweenAlpha>().onFinished += StereotAni;
        Stereo4_lit.GetComponent<TweenAlpha>().onFinished += StereotAni;
        Stereo5_lit.GetComponent<TweenAlpha>().onFinished += StereotAni;
        StartCoroutine("ControlStereoAni");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void StereotAni(UITweener tween)
    {
        // After light 5 returns, StereoIndex is 6 and the handler does nothing, leaving the chain
        // idle.
        if (StereoIndex > 5)
            return;

        switch (StereoIndex)
        {
            case 1:
                {
                    Stereo1_lit.GetComponent<TweenScale>().enabled = true;
                    Stereo1_lit.GetComponent<TweenAlpha>().enabled = true;
                    Stereo1_lit.GetComponent<TweenScale>().Play(StereoScale);
                    Stereo1_lit.GetComponent<TweenAlpha>().Play(StereoScale);
                    StereoScale = !StereoScale;
                } break;
            case 2:
                {
                    Stereo2_lit.GetComponent<TweenScale>().enabled = true;
                    Stereo2_lit.GetComponent<TweenAlpha>().enabled = true;
                    Stereo2_lit.GetComponent<TweenScale>().Play(StereoScale);
                    Stereo2_lit.GetComponent<TweenAlpha>().Play(StereoScale);
                    StereoScale = !StereoScale;
                } break;
            case 3:
                {
                    Stereo3_lit.GetComponent<TweenScale>().enabled = true;
                    Stereo3_lit.GetComponent<TweenAlpha>().enabled = true;
                    Stereo3_lit.GetComponent<TweenScale>().Play(StereoScale);
                    Stereo3_lit.GetComponent<TweenAlpha>().Play(StereoScale);
                    StereoScale = !StereoScale;
                } break;
            case 4:
                {
                    Stereo4_lit.GetComponent<TweenScale>().enabled = true;
                    Stereo4_lit.GetComponent<TweenAlpha>().enabled = true;
                    Stereo4_lit.GetComponent<TweenScale>().Play(StereoScale);
                    Stereo4_lit.GetComponent<TweenAlpha>().Play(StereoScale);
                    StereoScale = !StereoScale;
                } break;

            case 5:
                {
                    Stereo5_lit.GetComponent<TweenScale>().enabled = true;
                    Stereo5_lit.GetComponent<TweenAlpha>().enabled = true;
                    Stereo5_lit.GetComponent<TweenScale>().Play(StereoScale);
                    Stereo5_lit.GetComponent<TweenAlpha>().Play(StereoScale);
                    StereoScale = !StereoScale;
                } break;
        }

        // The index moves on only after a reverse play, when the flag has flipped to true; trace:
        // light 1 forward finishes, 1 reverses and the index becomes 2; that finish plays 2
        // forward with the flag now false; its finish reverses 2 and the index becomes 3, and so
        // on.
        if (StereoScale)
            StereoIndex++;

    }

    IEnumerator ControlStereoAni()
    {

        while (true)
        {
            StereoIndex = 1;
            Stereo1_lit.GetComponent<TweenScale>().enabled = true;
            Stereo1_lit.GetComponent<TweenAlpha>().enabled = true;
            Stereo1_lit.GetComponent<TweenScale>().Play(true);
            Stereo1_lit.GetComponent<TweenAlpha>().Play(true);
            // Set after Play so the first finish handler plays light 1 in reverse.
            StereoScale = false;
            yield return new WaitForSeconds(3.5f);
        }
    }

}
