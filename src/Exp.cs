/*
 * Drives the experience widget: SetExpNum, SetLevelNum and SetExpBar fill its labels and bar from
 * server data, and a press opens a popup showing exp/total and the level. Child references are
 * cached in Awake, where the FULL label and the popup start hidden. The popup reads its numbers
 * back from the labels and from currentlevelupexp, so SetExpNum and SetExpBar need to run before a
 * press. Opening sets ExpDisplayControl.OpenDisplay, which restarts that class's countdown.
 */
using UnityEngine;

public class Exp : MonoBehaviour {
    #region ImageParts
    private UIFilledSprite m_oExpBar;
    #endregion
    #region TextParts
    private UILabel m_oExpNum;
    private UILabel m_oLvNum;
    #endregion
    private GameObject ExpDisplay;
    /// <summary>
    /// Copied from tLevelSetting.uiTotalExperience in SetExpBar; used as the denominator text in
    /// the popup.
    /// </summary>
    private uint currentlevelupexp;
    private GameObject Label_FULL;
	void Awake () {

        m_oExpBar = transform.FindChild("Aqua_ExpBar").GetComponent<UIFilledSprite>();
        m_oExpNum = transform.FindChild("Label_ExpNumber").GetComponent<UILabel>();
        m_oLvNum = transform.FindChild("Label_LvNumber").GetComponent<UILabel>();
        ExpDisplay = transform.FindChild("ExpDisplayFrame").gameObject;
        Label_FULL = transform.FindChild("Label_FULL").gameObject;
        Label_FULL.SetActive(false);
        ExpDisplay.SetActive(false);

	}
    public void SetExpNum(uint uiExperience)
    {
        m_oExpNum.text = uiExperience.ToString();

    }
    public void SetLevelNum(byte ucLevel)
    {
        m_oLvNum.text = ucLevel.ToString();


    }
    public void SetExpBar(tagAQUARIUM_HOST_DATA tHost_Data, tagAQUARIUM_LEVEL_UP_ACK tLevel_Up)
    {
        currentlevelupexp = tLevel_Up.tLevelSetting.uiTotalExperience;
        Debug.Log("Enter SetExpBar");
        // When the total equals the last level's exp the range is zero: the bar is drawn full,
        // FULL is shown, the number label is hidden, and the division below is skipped.
        if ((float)tLevel_Up.tLevelSetting.uiTotalExperience - (float)tLevel_Up.uiLastLevelExp == 0)
        {
            Label_FULL.SetActive(true);
            m_oExpBar.fillAmount = 1;
            m_oExpNum.enabled = false;
        }
        else
        {
            float currentexp = (float)tHost_Data.uiExperience - (float)tLevel_Up.uiLastLevelExp;
            float allexp = (float)tLevel_Up.tLevelSetting.uiTotalExperience - (float)tLevel_Up.uiLastLevelExp;
            // Fill is progress within the current level, e.g. last 100, total 300, exp 160 gives
            // (160-100)/(300-100) = 0.3.
            m_oExpBar.fillAmount = currentexp / allexp;
        }
    }
    void OnPress(bool IsPressed)
    {
        // The pressed flag is not checked, so this runs on both press and release.
        if (enabled == true)
        {
            ExpDisplayControl.OpenDisplay = true;
            ExpDisplay.SetActive(true);
            ExpDisplay.transform.FindChild("Exp").GetComponent<UILabel>().text = CStringMgr.Instance.GetString(ENUM_STRING.AQUA_MSG_EXP) + "    " + m_oExpNum.text + "/" + currentlevelupexp.ToString();
            ExpDisplay.transform.FindChild("Level").GetComponent<UILabel>().text = CStringMgr.Instance.GetString(ENUM_STRING.AQUA_MSG_LEVEL) + "    " + m_oLvNum.text;
            // Rendered label width is its true size times its scale; the background frame gets
            // that width plus 20, e.g. 10 × 12 = 120 gives 140.
            float exp_whole_len = ExpDisplay.transform.FindChild("Exp").GetComponent<UILabel>().trueSize.x * ExpDisplay.transform.FindChild("Exp").localScale.x;
            ExpDisplay.transform.FindChild("EXPDisplayBotFrame").localScale = new Vector3(exp_whole_len + 20, 100, 1);

        }

    }
}
