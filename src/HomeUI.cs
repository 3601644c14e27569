/*
 * Home screen controller that hides entry buttons for scenes listed as closed and, on Escape, asks
 * the player to confirm leaving the app, with a one-second cooldown and a single prompt at a time.
 */
using UnityEngine;
using libVerInfo;

public class HomeUI : MonoBehaviour {
	
	public GameObject m_objMainStage;
	public GameObject m_objAquarium;
    public GameObject m_objICallCall;
    public GameObject m_objISetup;
    public GameObject m_objINewsBanner;

    /// <summary>
    /// Seconds left before Escape is accepted again; it starts at 1, so a press right after load is
    /// ignored.
    /// </summary>
    private float limitTime = 1f;
    /// <summary>
    /// False while the leave prompt is open; IdontwanaLeave sets it back.
    /// </summary>
    private bool ShowMSGBox = true;

	void Awake ()
    {
		m_objMainStage          = transform.Find("GotoMainStage").gameObject;
		m_objAquarium           = transform.Find("GotoAquarium").gameObject;
        m_objICallCall          = transform.Find("GotoICallCall").gameObject;
        m_objISetup             = transform.Find("Btn_SystemMenu").gameObject;
		m_objINewsBanner		= transform.Find("Btn_News").gameObject;
        CheckCloseBtn();
	}

    void OnDestroy()
    {
        m_objMainStage      = null;
        m_objAquarium       = null;
        m_objICallCall      = null;
        m_objISetup         = null;
        m_objINewsBanner    = null;
    }

    void Update()
    {
        // The countdown may step below zero, e.g. 0.01 minus a 0.016 frame gives -0.006; the next
        // frame clamps it to exactly 0, which the check below requires.
        if (limitTime > 0f)
            limitTime -= Time.deltaTime;
        else
            limitTime = 0f;

        if (GameObject.Find("RewardUI(Clone)") == null)
        {
            if (Input.GetKey(KeyCode.Escape) && (SceneMgr.GetCurrentScene() == ENUM_SCENE.Home) && ShowMSGBox && limitTime == 0)
            {
                Input.ResetInputAxes();
                limitTime = 1f;
                ShowMSGBox = false;
                //離開app
                CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.SURE_TO_LEAVE_GAME), MessageBoxType.eCrossCheck, new MessageBoxCallback(SureLeave), new MessageBoxCallback(IdontwanaLeave));
            }
        }
        else if (Input.GetKey(KeyCode.Escape))
            limitTime = 1f;
    }

    public void SureLeave(CMsgBoxData Data)
    {

        //離開
        Application.Quit();
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    public void IdontwanaLeave(CMsgBoxData Data)
    {
        ShowMSGBox = true;
    }

    void CheckCloseBtn()
    {
        // Scenes in the list other than these three are ignored.
        foreach (ENUM_SCENE Entry in UIMgr.CloseSceneEntryList)
        {
            switch (Entry)
            {
                case ENUM_SCENE.Aquarium:
                    {
                        m_objAquarium.SetActive(false);
                    }break;
                case ENUM_SCENE.MainStage:
                    {
                        m_objMainStage.SetActive(false);
                    }break;
                case ENUM_SCENE.ICallCall:
                    {
                        m_objICallCall.SetActive(false);
                    }break;
            }
        }
    }
}
