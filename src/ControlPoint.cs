/*
 * Moves a sprite along a fixed 17-point path one segment at a time: every 3.5 seconds the
 * coroutine restarts at the first segment, and each tween finish chains the next segment until the
 * last point is reached.
 */
using UnityEngine;
using System.Collections;

public class ControlPoint : MonoBehaviour
{
    private int posIndex;
    /// <summary>
    /// Local positions of the path; segment i runs from point i to point i+1, so there are 16
    /// segments.
    /// </summary>
    private Vector3[] pointPos = new Vector3[17];

    // Use this for initialization
    void Start()
    {
        posIndex = 0;

        pointPos[0] = new Vector3(-409, -186, -15);
        pointPos[1] = new Vector3(-310, -142.5f, -15);
        pointPos[2] = new Vector3(-9.5f, -149, -15);
        pointPos[3] = new Vector3(24.2f, -154.6f, -15);
        pointPos[4] = new Vector3(58.09367f, -164, -15);
        pointPos[5] = new Vector3(82, -169, -15);
        pointPos[6] = new Vector3(120, -188.5f, -15);
        pointPos[7] = new Vector3(150, -209.5f, -15);
        pointPos[8] = new Vector3(191.4f, -242.8f, -15);
        pointPos[9] = new Vector3(212, -263.5f, -15);
        pointPos[10] = new Vector3(214, -323.6f, -15);
        pointPos[11] = new Vector3(189.5f, -363, -15);
        pointPos[12] = new Vector3(140, -396.5f, -15);
        pointPos[13] = new Vector3(82.1f, -415.5f, -15);
        pointPos[14] = new Vector3(-73.1f, -458.5f, -15);
        pointPos[15] = new Vector3(-255.3f, -447.5f, -15);
        pointPos[16] = new Vector3(-424.3f, -381.5f, -15);

        gameObject.GetComponent<TweenPosition>().onFinished += PointAni;
        StartCoroutine("ControlPointAni");
    }

    void PointAni(UITweener tween)
    {
        // Stops after segment 15 (points 15 to 16); posIndex is 16 then, and nothing more plays
        // until the coroutine restarts.
        if (posIndex < 16)
        {
            // Segments starting at points 1 to 6 use ball2 and later ones use ball1; the first
            // segment keeps whatever sprite was last set.
            if (posIndex < 7)
                gameObject.GetComponent<UISprite>().spriteName = "ball2";
            else
                gameObject.GetComponent<UISprite>().spriteName = "ball1";

            gameObject.GetComponent<TweenPosition>().from = pointPos[posIndex];
            gameObject.GetComponent<TweenPosition>().to = pointPos[posIndex+1];

            gameObject.GetComponent<TweenPosition>().Reset();
            gameObject.GetComponent<TweenPosition>().Play(true);
            posIndex++;
        }
    }

    IEnumerator ControlPointAni()
    {
        while (true)
        {
            // Restarts regardless of how far the chain got, so a path taking longer than 3.5
            // seconds is cut short.
            posIndex = 0;
            gameObject.GetComponent<TweenPosition>().from = pointPos[posIndex];
            gameObject.GetComponent<TweenPosition>().to = pointPos[posIndex+1];

            gameObject.GetComponent<TweenPosition>().Reset();
            gameObject.GetComponent<TweenPosition>().Play(true);
            posIndex++;

            yield return new WaitForSeconds(3.5f);
        }
    }
}
