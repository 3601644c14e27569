// Stand-in for NGUI 2's UIInput: an input field. It holds the text and shows it on its label (the label's own text is
// shown while the field is empty and not selected), is selected through UICamera.selectedObject, takes typed text
// from OnInput and submits on "\n": onSubmit(text), then it gives up the focus.
// This project's NGUI adds OnInputChangeList, called with the whole text after each typed change, and
// OnSwitchKeyBoardList, called with true when the field is selected (the on-screen keyboard opens) and false when
// it loses the focus (the keyboard closes).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;

    public OnInputChange onSubmit;
    public OnInputChange OnInputChangeList;
    public OnSwitchKeyBoard OnSwitchKeyBoardList;

    [SerializeField] string mText = "";
    string mDefaultText;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            UpdateLabel();
        }
    }

    public bool selected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (value)
            {
                UICamera.selectedObject = gameObject;
            }
            else if (UICamera.selectedObject == gameObject)
            {
                UICamera.selectedObject = null;
            }
        }
    }

    protected virtual void Awake()
    {
        mDefaultText = label.text;
        UpdateLabel();
    }

    protected virtual void OnSelect(bool isSelected)
    {
        if (!enabled)
        {
            return;
        }
        UpdateLabel();
        if (OnSwitchKeyBoardList != null)
        {
            OnSwitchKeyBoardList(isSelected);
        }
    }

    /// <summary>
    /// Typed text: a backspace removes the last character, a newline submits, other control characters are
    /// ignored. Only a selected, enabled field takes input.
    /// </summary>
    protected virtual void OnInput(string input)
    {
        if (!selected || !enabled)
        {
            return;
        }
        string before = mText;
        bool submit = false;
        foreach (char c in input)
        {
            if (c == '\b')
            {
                if (mText.Length > 0)
                {
                    mText = mText.Substring(0, mText.Length - 1);
                }
            }
            else if (c == '\r' || c == '\n')
            {
                submit = true;
                break;
            }
            else if (c >= ' ')
            {
                mText += c;
            }
        }
        if (mText != before)
        {
            UpdateLabel();
            if (OnInputChangeList != null)
            {
                OnInputChangeList(mText);
            }
        }
        if (submit)
        {
            Submit();
        }
    }

    protected virtual void Submit()
    {
        if (onSubmit != null)
        {
            onSubmit(mText);
        }
        selected = false;
    }

    void UpdateLabel()
    {
        label.text = (mText.Length == 0 && !selected) ? mDefaultText : mText;
    }
}
