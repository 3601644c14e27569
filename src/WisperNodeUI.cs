/*
 * Three pool managers, each tying the CUIPoolMgr pooling to one whisper node UI class. Node
 * creation goes to that class's static CreateNewNode, and teardown runs the base Destroy before
 * clearing that class's static data.
 */
using UnityEngine;

public class CLWhisperUIPoolMgr : CUIPoolMgr
{
    public CLWhisperUIPoolMgr(int iDefaultSize = 0, int iAddRange = -5, int iMaxSize = int.MaxValue)
        : base(iDefaultSize, iAddRange, iMaxSize)
    {
    }

    /// <summary>
    /// The index supplied by the base pool is passed unchanged to the node class's factory.
    /// </summary>
    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return CLWhisperNodeUI.CreateNewNode(iIndex);
    }

    public override void Destroy()
    {
        // Base teardown runs first, so the node class's static data is cleared only after the pool
        // itself is destroyed.
        base.Destroy();
        CLWhisperNodeUI.ClearStaticData();
    }
}

public class CRWhisperUIPoolMgr : CUIPoolMgr
{
    public CRWhisperUIPoolMgr(int iDefaultSize = 0, int iAddRange = -5, int iMaxSize = int.MaxValue)
        : base(iDefaultSize, iAddRange, iMaxSize)
    {
    }

    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return CRWhisperNodeUI.CreateNewNode(iIndex);
    }

    public override void Destroy()
    {
        base.Destroy();
        CRWhisperNodeUI.ClearStaticData();
    }
}

public class CTimeWhisperUIPoolMgr : CUIPoolMgr
{
    public CTimeWhisperUIPoolMgr(int iDefaultSize = 0, int iAddRange = -5, int iMaxSize = int.MaxValue)
        : base(iDefaultSize, iAddRange, iMaxSize)
    {
    }

    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return CTimeWhisperNodeUI.CreateNewNode(iIndex);
    }

    public override void Destroy()
    {
        base.Destroy();
        CTimeWhisperNodeUI.ClearStaticData();
    }
}
