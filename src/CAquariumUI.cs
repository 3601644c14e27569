/*
 * Button behaviours driven by Unity's OnPress and OnClick messages, mostly acting on the shared
 * CAquariumUIMgr singleton. SaleFishBtn asks for confirmation before selling a fish. Once
 * confirmed, it sends a sell request, deletes that fish's entry and switches the detail view back
 * to the status panel. Tank_State_Btn opens the tank status panel at a fixed position.
 * BTN_EnterScene either plays tweens or switches scene, and BTN_Login passes the typed account and
 * password to LoginMgr.
 */
using System.Collections.Generic;
using UnityEngine;


public class SaleFishBtn : MonoBehaviour {

    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnPress;
    void OnPress(bool IsPress)
    {

        if (IsPress && trigger == ENUM_BTN_TRIGGER.OnPress)
        {
            CMsgBoxData MsgData = new CMsgBoxData(MessageBoxStyle.Common, CStringMgr.Instance.GetString(ENUM_STRING.AQUA_MSG_SELL_FISH), MessageBoxType.eCrossCheck, new MessageBoxCallback(OnConfirm), new MessageBoxCallback(OnCancel));
            CMsgBoxUI.CreateMessageBox(MsgData);
        }
    }

    void OnConfirm(CMsgBoxData MsgData)
    {

        uint uiKey = 0;
        // The key comes from the parent's name; a non-numeric name leaves it 0. For example, a
        // parent named "12" gives key 12, used below both to find and to remove the entry.
        uint.TryParse(transform.parent.name, out uiKey);

        Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_SELL_FISH_REQ(uiKey);

        // The entry is destroyed before Remove, because the lookup needs it still present.
        GameObject.Destroy(CAquariumUIMgr.Instance.oFishInTank_UI[(int)uiKey]);
        CAquariumUIMgr.Instance.oFishInTank_UI.Remove((int)uiKey);
        // Asks the grid to lay out the remaining entries again, closing the gap left by the
        // removed one.
        CAquariumUIMgr.Instance.TankStatus_Grid.GetComponent<UIGrid>().repositionNow = true;
        CAquariumUIMgr.Instance.FishStatusUI.SetActive(true);
        CAquariumUIMgr.Instance.SaleFishDetailUI.SetActive(false);
    }

    void OnCancel(CMsgBoxData MsgData)
    {

        CAquariumUIMgr.Instance.OnPressBackBtn();
    }
}

public class Tank_State_Btn : MonoBehaviour
{

    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;
    void OnClick()
    {
        if (enabled && trigger == ENUM_BTN_TRIGGER.OnClick)
        {
            CAquariumUIMgr.Instance.ShowUIBackground();
            CAquariumUIMgr.Instance.ScaleFishSmallUIBtn.GetComponent<ScaleFishSmallUI>().SwitchUI();
            CAquariumUIMgr.Instance.SetTankStatusUI();
            CAquariumUIMgr.Instance.FishStatusUI.SetActive(true);
            // The panel is moved back to a fixed offset before its clip centre is reset below.
            CAquariumUIMgr.Instance.FishStatusUI.transform.FindChild("TankStatusPanel").localPosition = new Vector3(0, -26, 0);
            Vector4 clipRange = CAquariumUIMgr.Instance.FishStatusUI.transform.FindChild("TankStatusPanel").GetComponent<UIPanel>().clipRange;
            // Vector4 is a struct, so the copy is changed and then assigned back. Only the y
            // centre is zeroed, and the clip size is kept.
            clipRange = new Vector4(clipRange.x, 0, clipRange.z, clipRange.w);
            CAquariumUIMgr.Instance.FishStatusUI.transform.FindChild("TankStatusPanel").GetComponent<UIPanel>().clipRange = clipRange;

        }
    }
}

public class BTN_EnterScene : MonoBehaviour
{
    public ENUM_SCENE eSceneName = ENUM_SCENE.SCENE_NULL;

    public GameObject target = null;

    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;
    void OnClick()
    {

        if (enabled && trigger == ENUM_BTN_TRIGGER.OnClick)
        {
            if (eSceneName != ENUM_SCENE.SCENE_NULL)
            {
                // With a target, only the tweens are played, and this method does not switch
                // scene.
                if (target != null)
                {
                    target.GetComponent<TweenAlpha>().enabled = true;
                    target.GetComponent<TweenAlpha>().Play(true);
                    target.GetComponent<TweenScale>().enabled = true;
                    target.GetComponent<TweenScale>().Play(true);
                }
                else
                {
                    GetinScene();
                }
            }
        }
    }

    void GetinScene()
    {

        SceneMgr.SwitchScene(eSceneName);
    }
}

public class BTN_Login : MonoBehaviour
{
    private UILabel _CountScript = null;
    private UILabel _PWScript = null;

    void Awake()
    {
        // Both labels must exist when Awake runs. If Find returns null, GetComponent throws.
        _CountScript = GameObject.Find("Input_Count/Label").GetComponent<UILabel>();
        _PWScript = GameObject.Find("Input_Pass/Label").GetComponent<UILabel>();
    }

    void Start()
    {
        // On mobile, login starts at once without SetLoginInfo being called here.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            LoginMgr.StartLogin();
        }
    }

    void OnClick()
    {
        // An empty account ignores the click, while an empty password is still sent.
        if (enabled && (_CountScript.text.Length != 0))
        {

            LoginMgr.SetLoginInfo(_CountScript.text, _PWScript.text);
            LoginMgr.StartLogin();
        }
    }

    void OnDestroy()
    {
        _CountScript = null;
        _PWScript = null;
    }
}
