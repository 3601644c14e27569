using UnityEngine;

/// <summary>
/// Like NGUI's UIImageButton, it swaps the target sprite between normalSprite and pressedSprite as
/// the button is pressed, but it keeps the sprite's size (no MakePixelPerfect), since the screens
/// size their buttons themselves. A disabled button does not react.
/// </summary>
public class UIImageButton2 : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string pressedSprite;

    void OnPress(bool pressed)
    {
        // Messages reach disabled components too.
        if (enabled && target != null)
        {
            target.spriteName = pressed ? pressedSprite : normalSprite;
        }
    }
}
