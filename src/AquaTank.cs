using UnityEngine;

/// <summary>
/// The tank counter of the top bar: fish in the tank over its capacity. Clicking it opens the
/// expansion menu; CheckExpand (after a level-up) asks for the next expansion only to refresh the
/// menu and this icon's animation, which plays while an expansion can be bought. Both ask for the
/// step that the menu's buy button buys, two places above the present capacity; the reply opens
/// or refreshes ExpandMenu.
/// </summary>
public class AquaTank : MonoBehaviour
{
	public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;

	/// <summary>
	/// Set while a request only checks the expansion; ExpandMenu.ShowUI then refreshes without
	/// opening and clears it.
	/// </summary>
	public bool IsCheckExpand = false;

	private UILabel m_oTankNum;
	private GameObject m_objExpandAni;

	private byte m_ucCurrentNum = 0;
	private byte m_ucMaxNum = 0;

	void Awake()
	{
		m_oTankNum = transform.FindChild("Label_TankNumber").GetComponent<UILabel>();
		m_objExpandAni = transform.FindChild("Sprite_ExpandAni").gameObject;
		m_objExpandAni.SetActive(false);
	}

	void OnClick()
	{
		if (enabled == false)
		{
			return;
		}
		if (trigger == ENUM_BTN_TRIGGER.OnClick)
		{
			IsCheckExpand = false;
			RequestExpandSetting();
		}
	}

	public void SetTankCurrentNum(byte ucNum)
	{
		m_ucCurrentNum = ucNum;
		ShowTankNum();
	}

	public void SetTankMaxNum(byte ucNum)
	{
		m_ucMaxNum = ucNum;
		ShowTankNum();
	}

	public void CheckExpand()
	{
		IsCheckExpand = true;
		RequestExpandSetting();
	}

	public void PlayAni()
	{
		m_objExpandAni.SetActive(true);
	}

	public void StopAni()
	{
		m_objExpandAni.SetActive(false);
	}

	private void RequestExpandSetting()
	{
		Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_SINGLE_EXPAND_SETTING_REQ((byte)(Libs.AquariumMgr_.GetTankFishAmountMax() + 2));
	}

	private void ShowTankNum()
	{
		m_oTankNum.text = m_ucCurrentNum.ToString() + "/" + m_ucMaxNum.ToString();
	}
}
