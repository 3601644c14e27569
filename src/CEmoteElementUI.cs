/*
 * One tappable emote in the emote panel: Init copies an emote's token and picture name onto the
 * element, and a click sends the stored token to the Whisper UI as an add-emote refresh.
 */
using UnityEngine;

public class CEmoteElementUI : BaseUI {
    string m_rToken = null;
    public string Token
    {
        get
        {
            return m_rToken;
        }
    }
    UISprite m_Sprite = null;

    private void Awake()
    {
        m_Sprite = transform.FindChild("Background").GetComponent<UISprite>();
    }

    public override void OnDestroy()
    {
        m_Sprite = null;
    }

    private void OnClick()
    {
        UIMgr.Refresh(ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_AddEmote, m_rToken);
    }

    public void Init(EmoteData Data_)
    {
        m_rToken = Data_.Token;
        m_Sprite.spriteName = Data_.PicName;
    }
}
