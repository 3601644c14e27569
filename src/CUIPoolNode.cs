/// <summary>
/// A UI row kept by a CUIPoolMgr; Index is its slot in that pool.
/// </summary>
public abstract class CUIPoolNode : BaseUI
{
    private int m_iIndex = 0;

    public int Index
    {
        get { return m_iIndex; }
    }

    public void Init(int iIndex)
    {
        m_iIndex = iIndex;
    }
}
