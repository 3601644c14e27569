// Stand-in for NGUI 2's UIButtonMessage: when its trigger happens on this object (a click by default), it sends
// functionName to target (this object when none is set), passing this object. A disabled UIButtonMessage sends
// nothing. The trigger values are NGUI's own AnimationOrTween.Trigger.
using AnimationOrTween;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Send();
    }

    void OnDoubleClick()
    {
        if (enabled && trigger == Trigger.OnDoubleClick) Send();
    }

    void OnPress(bool isPressed)
    {
        if (enabled && (trigger == Trigger.OnPress
            || (isPressed && trigger == Trigger.OnPressTrue)
            || (!isPressed && trigger == Trigger.OnPressFalse))) Send();
    }

    void OnSelect(bool isSelected)
    {
        if (enabled && (trigger == Trigger.OnSelect
            || (isSelected && trigger == Trigger.OnSelectTrue)
            || (!isSelected && trigger == Trigger.OnSelectFalse))) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        GameObject receiver = target != null ? target : gameObject;
        receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
