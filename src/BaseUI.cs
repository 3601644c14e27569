/*
 * Abstract base for UI panels that ties visibility to both the component's enabled flag and its
 * GameObject's active state. The default Open and Close only toggle that visibility, and Refresh
 * and OnDestroy are empty hooks for subclasses to override.
 */
using UnityEngine;

abstract public class BaseUI : MonoBehaviour
{
    /// <summary>
    /// Stays None unless a subclass assigns it.
    /// </summary>
    protected ENUM_UI m_eTag = ENUM_UI.None;

    public ENUM_UI Tag
    {
        get { return m_eTag; }
    }

    public bool Visible
    {
        // Reads only enabled, so activating the GameObject directly elsewhere is not reflected
        // here.
        get { return enabled; }
        set { SetVisible(value); }
    }

    public Vector3 Position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected void SetVisible(bool bVisible)
    {
        enabled = bVisible;
        gameObject.SetActive(bVisible);
    }


    public virtual void Open()
    {
        Visible = true;
    }

    public virtual void Open(params object[] ObjList)
    {
        Visible = true;
    }

    public virtual void Close()
    {
        Visible = false;
    }

    public virtual void Refresh()
    {

    }

    public virtual void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {

    }

    public virtual void OnDestroy()
    {

    }

}
