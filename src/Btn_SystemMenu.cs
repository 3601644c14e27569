/*
 * Creates a hidden system menu from a prefab when this component wakes, and shows it with a sound
 * effect each time the button is clicked.
 */
using UnityEngine;
using static Libs;

public class Btn_SystemMenu : MonoBehaviour {

    private GameObject m_SystemMenu;
	// Use this for initialization
	void Awake () 
    {
        m_SystemMenu = Instantiate(Resources.Load("Prefabs/ManPage/UI_SystemMenu")) as GameObject;
        // Parenting happens first so the scale and position set below are local to the Panel
        // object.
        m_SystemMenu.transform.parent = GameObject.Find("Panel").transform;
        m_SystemMenu.transform.localScale = new Vector3(1.0f,1.0f, 1.0f);
        m_SystemMenu.transform.localPosition = new Vector3(0.0f,0.0f,-150.0f);
        m_SystemMenu.SetActive(false);
    }
	
    void OnClick()
    {
        AudioMgr.Instance.PlayAudio(eAudioType.eAT_Sound, Resources.Load("Sound/ChangeScene") as AudioClip, false, 0f, 0, 0.4f);
        m_SystemMenu.SetActive(true);
    }
}
