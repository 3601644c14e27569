/*
 * Gift box that opens when pressed: the closed box is swapped for an opening animation and a white
 * overlay fades in after a short delay; when the fade ends the box returns to its closed state and
 * the reward UI is shown.
 */
using UnityEngine;
using CustomEventSystem;
using muse;

public class OpenGift : MonoBehaviour {

    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
    }

    private GameObject m_objOpenGift;
    private GameObject goGiftBox_Normal;
    private GameObject goGiftBox_Open;
    private GameObject goWhite;

    public Trigger trigger;
    
    void Awake ()
    {
        m_objOpenGift      = this.gameObject;
        goGiftBox_Normal = transform.Find("GiftBox_Normal").gameObject;
        goGiftBox_Open = transform.FindChild("GiftBox_Open").gameObject;
        goWhite = transform.FindChild("white").gameObject;

        ResetUI();

    }

    void OnDestroy()
    {
        m_objOpenGift     = null;
        goGiftBox_Normal  = null;
        goGiftBox_Open    = null;
        goWhite = null;
    }

    public void ResetUI()
    {
        goGiftBox_Normal.SetActive(true);
        goGiftBox_Open.SetActive(false);
        goWhite.SetActive(false);
    }

    public void ShowUI()
    {
        m_objOpenGift.SetActive(true);
    }

    public void HideUI()
    {
        m_objOpenGift.SetActive(false);
    }

    void OnPress(bool isPressed)
    {
        // isPressed is not checked, so this runs on both press and release while the component is
        // enabled.
        if (enabled)
        {
            muse.Muse.hideMenubar();
            goGiftBox_Normal.SetActive(false);
            goGiftBox_Open.SetActive(true);
            goGiftBox_Open.GetComponent<UISpriteAnimation>().Reset();

            goWhite.SetActive(true);
            goWhite.GetComponent<TweenAlpha>().delay = 0.5f;
            goWhite.GetComponent<TweenAlpha>().Reset();
            goWhite.GetComponent<TweenAlpha>().Play(true);

            // Plain assignment replaces any earlier handler, so repeated presses do not stack
            // calls to OnAniPlayFinish.
            goWhite.GetComponent<TweenAlpha>().onFinished = OnAniPlayFinish;

        }
    }

    void OnAniPlayFinish(UITweener tween)
    {
        // Reset comes first so the box is closed again before the reward UI appears.
        ResetUI();
        RewardMgr.Instance.ShowRewardUI();
    }
}
