// Stand-in for NGUI 2's UIImageButton: while enabled, shows pressedSprite on its target sprite when pressed and
// normalSprite when released; the target is the first UISprite from the object down when none is set.
// hoverSprite is held (nothing hovers here).
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    void Awake()
    {
        if (target == null)
        {
            target = GetComponentInChildren<UISprite>();
        }
    }

    void OnPress(bool pressed)
    {
        if (enabled && target != null)
        {
            target.spriteName = pressed ? pressedSprite : normalSprite;
        }
    }
}
