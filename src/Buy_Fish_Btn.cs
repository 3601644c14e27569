using UnityEngine;

/// <summary>
/// The buy-fry button of the fish-management menu: opens the fry list, as Tank_State_Btn opens the tank list.
/// </summary>
public class Buy_Fish_Btn : MonoBehaviour
{
    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;

    void OnClick()
    {
        if (enabled && trigger == ENUM_BTN_TRIGGER.OnClick)
        {
            CAquariumUIMgr.Instance.ShowUIBackground();
            CAquariumUIMgr.Instance.ScaleFishSmallUIBtn.GetComponent<ScaleFishSmallUI>().SwitchUI();
            CAquariumUIMgr.Instance.SetFryUI();
            CAquariumUIMgr.Instance.BuyFishUI.SetActive(true);
        }
    }
}
