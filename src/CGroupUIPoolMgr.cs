/*
 * Specializes CUIPoolMgr so that new pool nodes are built by CGroupNodeUI from the given index.
 */
using UnityEngine;
public class CGroupUIPoolMgr : CUIPoolMgr
{
    public CGroupUIPoolMgr(int iDefaultSize = 0, int iAddRange = -5, int iMaxSize = int.MaxValue) : base(iDefaultSize, iAddRange, iMaxSize)
    {
    }
    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return
                CGroupNodeUI.CreateNewNode(iIndex);
    }
    public override void Destroy()
    {
        base.Destroy();
        // CGroupNodeUI static data is cleared only after the base teardown has finished.
        CGroupNodeUI.ClearStaticData();
    }

}
