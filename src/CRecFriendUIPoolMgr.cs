/*
 * Specializes CUIPoolMgr so that new pool nodes are built by CRecFriendNodeUI from the given
 * index.
 */
using UnityEngine;
public class CRecFriendUIPoolMgr : CUIPoolMgr
{
    public CRecFriendUIPoolMgr(int iDefaultSize = 0, int iAddRange= -5, int iMaxSize = int.MaxValue):base(iDefaultSize, iAddRange, iMaxSize)
    {
    }
    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return 
                CRecFriendNodeUI.CreateNewNode(iIndex);
    }
    public override void Destroy()
    {
        base.Destroy();
        // CRecFriendNodeUI static data is cleared only after the base teardown has finished.
        CRecFriendNodeUI.ClearStaticData();
    }

}
