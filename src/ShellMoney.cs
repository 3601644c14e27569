using UnityEngine;

/// <summary>
/// The shell money counter of the tank's top bar.
/// </summary>
public class ShellMoney : MonoBehaviour
{
	private UILabel m_oShellNum;

	void Awake()
	{
		m_oShellNum = transform.FindChild("Label_ShellNumber").GetComponent<UILabel>();
	}

	public void SetShellNum(int iShellMoney)
	{
		m_oShellNum.text = iShellMoney.ToString();
	}
}
