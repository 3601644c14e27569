/*
 * On a press while enabled, runs SpecAnimation on the CPoint component two levels up the hierarchy
 * and plays the hit sound once, without looping.
 */
using UnityEngine;

public class TouchPoint : MonoBehaviour {
    private AudioClip clip;
    public ENUM_BTN_TRIGGER trigger;

    // Use this for initialization
	void Start () {
        clip = Resources.Load("Music/hitsound") as AudioClip;
	}
    private void OnPress(bool isPressed)
    {
        if (enabled && isPressed)
        {
            transform.parent.parent.GetComponent<CPoint>().SpecAnimation();

            AudioMgr.Instance.AndroidPlaySound(DianDianMgr.Instance.HitSoundID, 1, false);
        }
    }
}
