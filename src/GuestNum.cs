/*
 * Shows the popularity count as four digit sprites, refreshed at Start and on each SetGuestNum
 * call.
 */
using UnityEngine;

public class GuestNum : MonoBehaviour {

	// Use this for initialization
	void Start () {
        SetGuestNum(Libs.AquariumMgr_.GetPopularity());
	}

    /// <summary>
    /// 设置来客数量的四位数字显示，会刷新界面显示
    /// </summary>
    /// <param name="iGuestNum">来客数量</param>
    public void SetGuestNum(uint iGuestNum)
    {
        uint[] iNum = new uint[4];
        uint temp = iGuestNum;
        // Digits are taken least significant first: 1234 gives 4, 3, 2, 1, so Aqua_Exp_Num0 shows
        // the units, and 12345 displays as 2345.
        for (uint i = 0; i < 4; ++i )
        {
            iNum[i] = temp % 10;
            temp /= 10;
        }

        transform.FindChild("Aqua_Exp_Num0").GetComponent<Symbol>().ChangeSymbol((int)iNum[0]);
        transform.FindChild("Aqua_Exp_Num1").GetComponent<Symbol>().ChangeSymbol((int)iNum[1]);
        transform.FindChild("Aqua_Exp_Num2").GetComponent<Symbol>().ChangeSymbol((int)iNum[2]);
        transform.FindChild("Aqua_Exp_Num3").GetComponent<Symbol>().ChangeSymbol((int)iNum[3]);
    }
}
