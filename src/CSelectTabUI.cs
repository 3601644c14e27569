/*
 * A record-mode tab. A press asks UIMgr to refresh the record screen with this tab's Type.
 * OnChangeType shows the clicked sprite for both states when the type matches, and otherwise the
 * unclicked and pressing sprites.
 */
using UnityEngine;

public class CSelectTabUI : BaseUI
{
    public string UnClickedImgPath;
    public string ClickedImgPath;
    public string PressingImgPath;
    public ENUM_RECORD Type;

    private UIImageButton2 m_ImgBtn;

    void Awake()
    {
        m_ImgBtn = GetComponent<UIImageButton2>();
    }

    public override void OnDestroy()
    {
        m_ImgBtn = null;
    }

    void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            return;
        }

        UIMgr.Refresh(ENUM_UI.Record, ENUM_UI_UPDATE.Record_ChangeType, Type);
    }

    public void OnChangeType(ENUM_RECORD NewType)
    {
        // While hidden, the tab keeps its current sprites.
        if (!Visible)
        {
            return;
        }

        if (NewType != Type)
        {
            m_ImgBtn.normalSprite = UnClickedImgPath;
            m_ImgBtn.pressedSprite = PressingImgPath;
        }
        else
        {
            m_ImgBtn.normalSprite = ClickedImgPath;
            m_ImgBtn.pressedSprite = ClickedImgPath;
        }
        m_ImgBtn.target.spriteName = m_ImgBtn.normalSprite;
    }
}
