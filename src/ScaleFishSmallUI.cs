using UnityEngine;

/// <summary>
/// The fish-management button of the tank: a click folds out or folds in its three buttons (buy
/// fry, tank list, depot list). They start folded in; CAquariumUIMgr finds them in Awake, before
/// this folds them in Start.
/// </summary>
public class ScaleFishSmallUI : MonoBehaviour
{
	public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;

	void Start()
	{
		SetFishMgrBtns(false);
	}

	void OnClick()
	{
		if (enabled == false)
		{
			return;
		}
		if (trigger == ENUM_BTN_TRIGGER.OnClick)
		{
			SwitchUI();
		}
	}

	/// <summary>
	/// Folds the buttons in when they are out, and out when they are in. The buy-fry button's state
	/// stands for all three, as the callers test it.
	/// </summary>
	public void SwitchUI()
	{
		SetFishMgrBtns(!CAquariumUIMgr.Instance.BtnBuyFish.activeSelf);
	}

	private void SetFishMgrBtns(bool bShow)
	{
		CAquariumUIMgr.Instance.BtnBuyFish.SetActive(bShow);
		CAquariumUIMgr.Instance.BtnTankState.SetActive(bShow);
		CAquariumUIMgr.Instance.BtnDepot.SetActive(bShow);
	}
}
