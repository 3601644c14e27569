using UnityEngine;

/// <summary>
/// Opens the feed shop menu and asks the feed panel to close, which HideUI may skip inside its
/// delay.
/// </summary>
public class FeedBuyBtn : MonoBehaviour {

    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnPress;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnPress(bool isPressed)
    {
        if (isPressed && (trigger == ENUM_BTN_TRIGGER.OnPress))
        {
            CAquariumUIMgr.Instance.FeedMenuUI.ShowUI();
            CAquariumUIMgr.Instance.FeedBtnUI.HideUI();
        }
    }

}
