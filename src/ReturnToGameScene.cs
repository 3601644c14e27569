/*
 * On a CLICK-triggered click while enabled, switches to the song selection scene through SceneMgr.
 */
using UnityEngine;

public class ReturnToGameScene : MonoBehaviour
{
    public ENUM_BTN_TRIGGER trigger;
    private void OnClick()
    {
        if (enabled)
        {
            if (trigger == ENUM_BTN_TRIGGER.CLICK)
            {
                SceneMgr.SwitchScene(ENUM_SCENE.SelectSong);
            }
        }
    }

}
