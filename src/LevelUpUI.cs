using UnityEngine;

/// <summary>
/// The level-up sign: shows the new tank level until its close button (CloseLeveUpUI) hides it.
/// </summary>
public class LevelUpUI : MonoBehaviour
{
	private UILabel m_oLevelNum;

	void Awake()
	{
		m_oLevelNum = transform.FindChild("Label_LvNumber").GetComponent<UILabel>();
	}

	public void showLevelUPSing(byte ucLevel)
	{
		// Activated first, so Awake has run even when the sign was built inactive.
		gameObject.SetActive(true);
		m_oLevelNum.text = ucLevel.ToString();
	}
}
