using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of UI rows made by CreateNewNode. The constructor makes iDefaultSize hidden rows; when
/// none is free, GetFreeNode makes -iAddRange more (the callers give a negative step), never more
/// than iMaxSize rows in all, and gives null once that many are in use. GetFreeNode hands out the
/// free row with the lowest index, already visible; Free and FreeAll hide rows and take them back.
/// Destroy destroys every row.
/// </summary>
public abstract class CUIPoolMgr
{
    private List<CUIPoolNode> m_NodeList = new List<CUIPoolNode>();
    private List<bool> m_UsedList = new List<bool>();
    private int m_iAddRange;
    private int m_iMaxSize;

    public CUIPoolMgr(int iDefaultSize, int iAddRange, int iMaxSize)
    {
        m_iAddRange = iAddRange;
        m_iMaxSize = iMaxSize;
        AddNodes(iDefaultSize);
    }

    /// <summary>
    /// Makes the row for slot iIndex (the pool hides it).
    /// </summary>
    public abstract CUIPoolNode CreateNewNode(int iIndex);

    public CUIPoolNode GetFreeNode()
    {
        int iFree = m_UsedList.IndexOf(false);
        if (iFree < 0)
        {
            iFree = m_NodeList.Count;
            AddNodes(-m_iAddRange);
            if (iFree >= m_NodeList.Count)
            {
                return null;
            }
        }

        m_UsedList[iFree] = true;
        CUIPoolNode Node = m_NodeList[iFree];
        Node.Visible = true;
        return Node;
    }

    public void Free(int iIndex)
    {
        m_UsedList[iIndex] = false;
        m_NodeList[iIndex].Visible = false;
    }

    public void FreeAll()
    {
        for (int i = 0; i < m_NodeList.Count; ++i)
        {
            Free(i);
        }
    }

    public virtual void Destroy()
    {
        foreach (CUIPoolNode Node in m_NodeList)
        {
            // A row already destroyed with its scene compares equal to null.
            if (Node != null)
            {
                Object.Destroy(Node.gameObject);
            }
        }
        m_NodeList.Clear();
        m_UsedList.Clear();
    }

    private void AddNodes(int iCount)
    {
        for (int i = 0; i < iCount && m_NodeList.Count < m_iMaxSize; ++i)
        {
            CUIPoolNode Node = CreateNewNode(m_NodeList.Count);
            Node.Visible = false;
            m_NodeList.Add(Node);
            m_UsedList.Add(false);
        }
    }
}
