/*
 * On a press of the background, hides the feed button UI, may play FeedUI's TweenPosition, and
 * toggles the small fish-scale UI while the buy-fish button is showing.
 */
using UnityEngine;

public class DetectTouchOnBG : MonoBehaviour
{
    void OnPress(bool Touched)
    {
        if (Touched)
        {
            CAquariumUIMgr.Instance.FeedBtnUI.HideUI();
            // The tween plays forward only when FeedUI sits above y 100, LightBtn is below y 100
            // and feed mode is off.
            if (CAquariumUIMgr.Instance.FeedUI.transform.localPosition.y > 100.0f)
            {
                if (CAquariumUIMgr.Instance.LightBtn.transform.localPosition.y < 100.0f && Libs.AquariumMgr_.GetFeedMode() == false)
                {
                    CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().Play(true);
                }
            }
            if (CAquariumUIMgr.Instance.BtnBuyFish.activeSelf)
            {
                CAquariumUIMgr.Instance.ScaleFishSmallUIBtn.GetComponent<ScaleFishSmallUI>().SwitchUI();
            }
        }
    }
}
