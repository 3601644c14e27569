using UnityEngine;

/// <summary>
/// One digit drawn by this object's UISprite. The digit sprites share a name and end in the digit
/// ("Aqua_Exp_Num0" to "Aqua_Exp_Num9"); ChangeSymbol keeps the sprite's name without its
/// trailing digits and puts the new digit after it.
/// </summary>
public class Symbol : MonoBehaviour
{
    public void ChangeSymbol(int n)
    {
        UISprite oSprite = GetComponent<UISprite>();
        string sName = oSprite.spriteName;
        int iEnd = sName.Length;
        while (iEnd > 0 && sName[iEnd - 1] >= '0' && sName[iEnd - 1] <= '9')
        {
            --iEnd;
        }
        oSprite.spriteName = sName.Substring(0, iEnd) + n.ToString();
    }
}
