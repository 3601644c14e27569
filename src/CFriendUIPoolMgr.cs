/*
 * Specializes CUIPoolMgr so that new pool nodes are built by CFriendNodeUI from the given index.
 */
using UnityEngine;
public class CFriendUIPoolMgr: CUIPoolMgr
{
    public CFriendUIPoolMgr(int iDefaultSize = 0, int iAddRange= -5, int iMaxSize = int.MaxValue):base(iDefaultSize, iAddRange, iMaxSize)
    {
    }
    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return 
                CFriendNodeUI.CreateNewNode(iIndex);
    }
    public override void Destroy()
    {
        base.Destroy();
        // CFriendNodeUI static data is cleared only after the base teardown has finished.
        CFriendNodeUI.ClearStaticData();
    }

}
