// Stand-in for NGUI 2's UICamera: turns the host's typed UI commands (UnityEngine.Simulation.UICommands) into the
// NGUI messages sent to the object they name, and keeps the selected object. Each frame one enabled UICamera
// delivers the queued commands, to a target that is active in the hierarchy and has an enabled collider:
//   press   OnPress(true), then the target becomes the selected object
//   release OnPress(false)
//   click   as press, then OnPress(false), OnClick, and OnDoubleClick when the same target was clicked less than
//           0.25 s of game time before
//   drag    as press, then OnDrag(Delta), OnPress(false)
//   type    the target becomes the selected object, then OnInput(Text)
//   submit  the target becomes the selected object, then OnInput("\n"), which a UIInput takes as its submit key
// Any other command is logged and dropped.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    static GameObject mSel;
    static UICamera mDelivering;
    static GameObject mLastClicked;
    static float mLastClickTime;

    /// <summary>
    /// The object that has the focus (an input being typed into). Changing it sends OnSelect(false) to the old
    /// object and OnSelect(true) to the new one; null clears the focus.
    /// </summary>
    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value)
            {
                return;
            }
            GameObject old = mSel;
            mSel = value;
            Notify(old, "OnSelect", false);
            // A receiver of OnSelect(false) may have moved the focus itself.
            if (mSel == value)
            {
                Notify(value, "OnSelect", true);
            }
        }
    }

    void Update()
    {
        // The first UICamera to update while the previous one is gone or switched off takes over delivery.
        if (mDelivering == null || !mDelivering.enabled || !mDelivering.gameObject.activeInHierarchy)
        {
            mDelivering = this;
        }
        if (mDelivering != this)
        {
            return;
        }
        while (Simulation.UICommands.Count > 0)
        {
            Deliver(Simulation.UICommands.Dequeue());
        }
    }

    static void Deliver(UICommand cmd)
    {
        GameObject go = cmd.Target;
        if (go == null)
        {
            Debug.Log("UICamera: " + cmd.Verb + " dropped: no target");
            return;
        }
        if (!go.activeInHierarchy)
        {
            Debug.Log("UICamera: " + cmd.Verb + " " + go.name + " dropped: not active");
            return;
        }
        Collider col = go.GetComponent<Collider>();
        if (col == null || !col.enabled)
        {
            Debug.Log("UICamera: " + cmd.Verb + " " + go.name + " dropped: no enabled collider");
            return;
        }

        switch (cmd.Verb)
        {
            case "press":
                Press(go);
                break;
            case "release":
                Notify(go, "OnPress", false);
                break;
            case "click":
                Press(go);
                Notify(go, "OnPress", false);
                Notify(go, "OnClick", null);
                float time = Time.time;
                if (mLastClicked == go && time - mLastClickTime < 0.25f)
                {
                    Notify(go, "OnDoubleClick", null);
                }
                mLastClicked = go;
                mLastClickTime = time;
                break;
            case "drag":
                Press(go);
                Notify(go, "OnDrag", cmd.Delta);
                Notify(go, "OnPress", false);
                break;
            case "type":
                selectedObject = go;
                Notify(go, "OnInput", cmd.Text ?? "");
                break;
            case "submit":
                selectedObject = go;
                Notify(go, "OnInput", "\n");
                break;
            default:
                Debug.Log("UICamera: " + cmd.Verb + " " + go.name + " dropped: unknown command");
                break;
        }
    }

    static void Press(GameObject go)
    {
        Notify(go, "OnPress", true);
        selectedObject = go;
    }

    /// <summary>
    /// Sends a message to an object that is there and active, as NGUI does.
    /// </summary>
    static void Notify(GameObject go, string funcName, object arg)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        if (arg == null)
        {
            go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            go.SendMessage(funcName, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
