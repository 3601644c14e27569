// Stand-in for NGUI 2's UIButtonMessage: when this object is clicked, it sends functionName to target, passing this
// object. A disabled UIButtonMessage sends nothing.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (enabled)
        {
            target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}
