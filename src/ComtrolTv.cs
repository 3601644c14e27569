/*
 * Every 3.5 seconds swaps the sprites of two TV objects and wipes the top one's fill from full to
 * empty over about one second.
 */
using UnityEngine;
using System.Collections;

public class ComtrolTv : MonoBehaviour 
{
    private GameObject goTvOnTop;
    private GameObject goTvBot;
    private float fFillamount;
    private float fWaitTime;
    private bool bPlayTv;
    private string sTmpSpriteName;

    void Start() 
    {
        bPlayTv = false;
        fFillamount = 1.0f;
        fWaitTime = 1.5f;

        goTvOnTop = GameObject.Find("TvOnTop");
        goTvBot = GameObject.Find("TvBot");

        StartCoroutine("ControlTVTime");
	}

    void Update()
    {
        if (bPlayTv)
        {
            fFillamount -= Time.deltaTime;
            goTvOnTop.GetComponent<UIFilledSprite>().fillAmount = fFillamount;

            // The coroutine gave the top the bottom's sprite; this gives the bottom the top's
            // former one, completing the swap.
            goTvBot.GetComponent<UISprite>().spriteName = sTmpSpriteName;            
        }

        if (fFillamount <= 0)
        {
            bPlayTv = false;
            // Only the field resets here; the sprite keeps its last fill, at or below zero, until
            // the next cycle.
            fFillamount = 1.0f;
        }
    }
	
    IEnumerator ControlTVTime()
    {
        while (true)
        {
            bPlayTv = true;
            sTmpSpriteName = goTvOnTop.GetComponent<UIFilledSprite>().spriteName;
            goTvOnTop.GetComponent<UIFilledSprite>().spriteName = goTvBot.GetComponent<UISprite>().spriteName;

            yield return new WaitForSeconds(3.5f);
        }
    }
}
