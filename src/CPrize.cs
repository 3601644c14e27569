/*
 * Runs one aquarium prize that falls from where a fish was caught, can be picked up by hover or
 * touch, then flies up and hides. CreatePrize instantiates the prefab under AquaContent and calls
 * Init; Awake has already cached the child transforms, loaders and labels that Init and ResetUI
 * use. RefreshPrize moves the prize by the elapsed time it is given. After five seconds it
 * collects the prize automatically, or OnClickFishPrize does so earlier. Either path sets
 * bIsFlyOut and sends a pick-up-treasure request, and bIsFlyOut stops the other path from sending
 * a second one.
 */
using UnityEngine;

public class CPrize : MonoBehaviour 
{
	public const float AQUA_PRIZE_DROP_SPEED = 0.8f;
	public const float AQUA_PRIZE_INIT_ANGLE = -0.4f;
	public const float AQUA_PRIZE_DROP_POS_OFFSET = 230;
	/// <summary>
	/// Overwritten in Awake with UI height minus 230; this is the screen-pixel y where falling
	/// stops.
	/// </summary>
	public float AQUA_PRIZE_DROP_POS_Y = 800.0f;
	
	public const float AQUA_PRIZE_TOUCH_DISTENCE = 50.0f;
	
	public const int AQUA_PRIZE_MSG_Y = 40;
	public const int AQUA_PRIZE_BONUS_Y = 80;
	
	public const int AQUA_PRIZE_EXP_TARGET_X = 415;
	public const int AQUA_PRIZE_EXP_TARGET_Y = -30;
	
	public const uint AQUA_PRIZE_TREASURE_TARGET_X = 510;
	public const uint AQUA_PRIZE_TREASURE_TARGET_Y = 590;
	public  const string AQUA_DEFAULT_PRIZE_ATLAS = "DynamicAtlas/Aquarium/Aqua_Prize";	// 飛tAㄦ H岜鹰|瓜W
	public  const string AQUA_SHELL_SPRITE_NAME = "Aqua_Prize_ShellMoney";  // 飛tAㄦ H岜鹰酝
	public const string AQUA_SHELL_ICON_SPRITE_NAME = "Aqua_Prize_Icon_ShellMoney";  // l瓜 Icon 酝
	public const string AQUA_EXP_SPRITE_NAME = "Aqua_Prize_Exp";     	// 飙W魁飞tAㄦ H岜鹰酝
	public const string AQUA_EXP_ICON_SPRITE_NAME = "Aqua_Prize_Icon_Exp";        // l瓜 Icon 酝
	
	// cmD┮
	public 	 ENUM_BTN_TRIGGER trigger	= ENUM_BTN_TRIGGER.OnMouseOver ;
	
    uint		uiFishKind;		//`案悭OでX阑`单
    uint		uiFishIndex;	//e@坫NぃャH`单
    eAQUARIUM_BONUS_TYPE	ucPrizeType;		// があ欷
    float 		fTimer;			// p杭荄
    /// <summary>
    /// Horizontal drift in pixels per second. It flips sign at the screen edges.
    /// </summary>
    short		cDeviation;		//ü兜
    bool		bIsFlyOut;		//琌_礚刽
    ushort		usAmount;
	
	// 勘/癸ノ飞tや
	private GameObject		poPrize;
	private GameObject		poPrizeImg;
	private GameObject		poPrizeMsg;
	private GameObject		poPrizeBonus;
	
	// 徊D杭x荡
	private UILabel	m_MsgNumLabel;
	private UILabel	m_BonusNumLabel;
	
	// Transform
	private Transform		poPrizeTfm;
	private Transform		poPrizeImgTfm;
	private Transform		poPrizeMsgTfm;
	private Transform		poPrizeBonusTfm;
	
	// 块J钩k方
	private PrizeImgLoader	m_PrizeImgLoader;
	private PrizeImgLoader	m_PrizeIconImgLoader;
	
	private bool bIsVisible;				//琌_q
	
	/// <summary>
	/// fPosX and fPosY are screen pixels with y growing downward; SetPosition converts them to
	/// centred local coordinates.
	/// </summary>
	public float fPosX;						//Xxcㄓ
	public float fPosY;						//Yxcㄓ
	
	void Awake()
    {
		// Set per instance, because UI height is read when each prize wakes.
		AQUA_PRIZE_DROP_POS_Y = UIMgr.GetHeight() - AQUA_PRIZE_DROP_POS_OFFSET;
		
		// Gameobject
		poPrize = gameObject;
		poPrizeTfm       = transform;
		
		// 勘╆݅
		poPrizeImgTfm    = transform.FindChild("prizeImg");
		poPrizeImg       = poPrizeImgTfm.gameObject;
		
		// DTら戳甅
		poPrizeMsgTfm    = transform.FindChild("prizeMsg");
		poPrizeMsg       = poPrizeMsgTfm.gameObject;
		
		// 飞d戳甅
		poPrizeBonusTfm  = transform.FindChild("prizeBonus");
		poPrizeBonus     = poPrizeBonusTfm.gameObject;
		
		m_PrizeImgLoader     = poPrizeImgTfm.GetComponent<PrizeImgLoader>();
		m_PrizeIconImgLoader = poPrizeMsgTfm.FindChild("MsgImg").GetComponent<PrizeImgLoader>();
		m_MsgNumLabel    = poPrizeMsgTfm.Find("MsgNum").GetComponent<UILabel>();
		m_BonusNumLabel  = poPrizeBonusTfm.Find("BonusNum").GetComponent<UILabel>();
    }
	
    //-------------------------------------------
    // CPrize 鞍l计(shell)
    //-------------------------------------------
    public static CPrize CreatePrize(float fPosX, float fPosY, uint uiFishKind, uint uiFishIndex, eAQUARIUM_BONUS_TYPE ucPrizeType, ushort usAmount)
    {
        // アAㄤタ娩ら戳暗
        GameObject prize    = Instantiate(Resources.Load("Prefabs/Aquarium/prize"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        prize.transform.parent         = GameObject.Find("AquaContent").transform;
        prize.transform.localScale     = new Vector3(1, 1, 1);
        
        CPrize prizeObject = prize.GetComponent<CPrize>();

        prizeObject.Init(fPosX, fPosY, uiFishKind, uiFishIndex, ucPrizeType, usAmount);
        return prizeObject;
    }
	
	// 飑lて
	public void Init(float fPosX, float fPosY, uint uiFishKind, uint uiFishIndex, eAQUARIUM_BONUS_TYPE ucPrizeType, ushort usAmount)
	{
		// 飑lて┮Xseㄓ┮
        this.fPosX          = fPosX;
		this.fPosY          = fPosY;
        SetPosition(fPosX, fPosY);
		
        // 飑l勘
		if(ucPrizeType == eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_EXPERIENCE)
		{
			m_PrizeImgLoader.SetExpImg();
			m_PrizeIconImgLoader.SetExpIconImg();
		}
		else
		{
			m_PrizeImgLoader.SetPrizeImg(uiFishKind);
            m_PrizeIconImgLoader.SetPrizeIconImg(uiFishKind);
		}
		
		
		// O
        this.uiFishKind    = uiFishKind;
		this.uiFishIndex   = uiFishIndex;
        this.ucPrizeType   = ucPrizeType;
        this.usAmount      = usAmount;
			
        fTimer          = 0.0f;
		
		bIsFlyOut       = false;
		// Random.Range with ints excludes the maximum, so the drift is between -100 and 99.
		cDeviation      = (short)(Random.Range(0,200) - 100);
				
		// lUI勘
		ResetUI();
		
		SetVisible( true );
	}
	
	
	/// <summary>
	/// Fires whether the pointer enters or leaves; the bIsFlyOut check in OnClickFishPrize makes
	/// repeats harmless.
	/// </summary>
	void OnHover(bool isOver) 
	{
			
		if(enabled) 
		{
			OnClickFishPrize();
		}
	}
	
	public bool IsVisible()
	{
		return bIsVisible;
	}
	
	public void SetVisible( bool isVisible )
	{
		bIsVisible = isVisible;
		
		poPrize.SetActive( isVisible );
	}
	
	// lてUI勘
	void ResetUI()
	{
		poPrizeImg.SetActive( true );
		
		poPrizeMsg.SetActive( false );
		m_MsgNumLabel.text = string.Empty;
		
		poPrizeBonus.SetActive( false );
		m_BonusNumLabel.text = string.Empty;
		
		poPrizeImgTfm.localPosition = new Vector3( 0, 0, 0 );
		poPrizeMsgTfm.localPosition = new Vector3( 0, AQUA_PRIZE_MSG_Y, 0 );
		poPrizeBonusTfm.localPosition = new Vector3( 0, AQUA_PRIZE_BONUS_Y, 0 );
	}
	
	// oΩmem
	void SetPosition(float x, float y)
	{
        // A point at (W/2, H/2) maps to the local origin, and y is negated so screen-down becomes
        // local-down. z stays at -49.
        float offset_x = x - AquariumConst.AQUA_SCREEN_PIXELS_W / 2.0f;
        float offset_y = AquariumConst.AQUA_SCREEN_PIXELS_H / 2.0f - y;
		poPrizeTfm.localPosition = new Vector3(offset_x, offset_y, -49);
	}
	
	// s坝reseノ函O辘m
    public void RefreshPrize(float fTimePass)
    {
    	if(IsVisible() == false)
    	{
    		return;
    	}

        // U飒[n
        if (bIsFlyOut == false && (fPosY < AQUA_PRIZE_DROP_POS_Y || AQUA_PRIZE_INIT_ANGLE + fTimer * AQUA_PRIZE_DROP_SPEED <= 0.0f))
        {
            float new_x = fPosX + (fTimePass * cDeviation);//[n促箕旅ī(-100~100)
            if (new_x < 0)
            {
                new_x       = 0;
                cDeviation *= -1;
            }
            else if (new_x > AquariumConst.AQUA_SCREEN_PIXELS_W)
            {
                new_x       = AquariumConst.AQUA_SCREEN_PIXELS_W;
				cDeviation *= -1;
            }
            // The fall is H times the growth of 1/acos(-0.4 + 0.8t). For example, from t = 0 (acos
            // ≈ 1.982, inverse ≈ 0.505) to t = 0.5 (acos = π/2, inverse ≈ 0.637), y grows by about
            // 0.13·H. The step grows as the cosine argument nears 1.
            double delta_y = 1.0 / System.Math.Acos(AQUA_PRIZE_INIT_ANGLE + (fTimer + fTimePass) * AQUA_PRIZE_DROP_SPEED) 
            * AquariumConst.AQUA_SCREEN_PIXELS_H -
            1.0 / System.Math.Acos(AQUA_PRIZE_INIT_ANGLE + fTimer * AQUA_PRIZE_DROP_SPEED) 
            * AquariumConst.AQUA_SCREEN_PIXELS_H;
			
            float new_y = (float)(fPosY + delta_y);
            // The prize is clamped to the floor line.
            if (new_y > AQUA_PRIZE_DROP_POS_Y)
            {
                new_y = AQUA_PRIZE_DROP_POS_Y;
            }

            fPosX = new_x;
            fPosY = new_y;

            SetPosition(new_x, new_y);
        }
		else // fX O谅
		{
	       	// У锭mxWY(F义)飑lて
			// WY飑lて        	
	       	if(bIsFlyOut)
	       	{
	           	float prevY = poPrizeImgTfm.localPosition.y;
			
                float new_y = prevY;
               	// fTimer restarts at 5.0 on fly-out. For the first 0.3 s the image rises at 200
               	// px/s with the amount label 40 px above it. Between 5.3 and 5.6 it holds still.
               	if(fTimer < 5.3)
               	{
			        new_y += fTimePass * 200;
					
					poPrizeMsgTfm.localPosition = new Vector3(0, new_y + AQUA_PRIZE_MSG_Y, 0);
            	}
            	else if(fTimer >= 5.6)
            	{
            		// After 5.6 it rises at H px/s and hides once its local y reaches H. After
            		// that, RefreshPrize returns early.
            		if(new_y >= AquariumConst.AQUA_SCREEN_PIXELS_H)
            		{
						SetVisible( false );
            		}
            		else
            		{
               			new_y += fTimePass * AquariumConst.AQUA_SCREEN_PIXELS_H;
           			}
				}
			
				poPrizeImgTfm.localPosition = new Vector3(0, new_y, 0);
			}
		}
			
        // This runs in both phases, so fly-out timing continues from 5.0.
        fTimer += fTimePass;
        // p计玭川勘予 or 8砞取Q掂hㄮ计D
        if ((bIsFlyOut == false && fTimer >= 5.0f) )
        {
            fTimer      = 5.0f;
            bIsFlyOut   = true;
						
			poPrizeMsg.SetActive( true );
			m_MsgNumLabel.text = usAmount.ToString();
			poPrizeBonus.SetActive( false );
			
			tagAQUARIUM_PICK_UP_TREASURE_REQ  req;
			
			// A fixed bonus type of 4 is sent here, unlike the manual path, which sends the prize
			// type.
			req.ucBonusType = 4;
			req.uiFishID = uiFishIndex;
			req.uiHostID = AquariumMgr.Instance.GetHostID();
			req.uiFishKind = uiFishKind;
			
			NetPacket.Instance.SendC2SOCIAL_AQUARIUM_PICK_UP_TREASURE_REQ(req);
			
			
        }
    }

    public void CheckTouch(Vector2 TouchPosition)
    {
        // The hit area is a square, 50 px either way on each axis, in the same screen-pixel space
        // as fPosX/fPosY.
        if (Mathf.Abs(fPosX - TouchPosition.x) < AQUA_PRIZE_TOUCH_DISTENCE &&
            Mathf.Abs(fPosY - TouchPosition.y) < AQUA_PRIZE_TOUCH_DISTENCE)
        {
            OnClickFishPrize();
        }
    }

    private void OnClickFishPrize()
    {
       	// У锭mxWY(F义)飑lて
       	if(bIsFlyOut) return;

        // Jumps the timer to the start of the fly-out schedule used in RefreshPrize.
        fTimer = 5.0f;
        bIsFlyOut = true;
		
		poPrizeMsg.SetActive( true );
		m_MsgNumLabel.text = usAmount.ToString();
		
		AudioSource audioSource = gameObject.GetComponent<AudioSource>();
		// Mute follows the sound setting each time a pickup plays.
		audioSource.mute = Libs.AudioMgr.GetMute(eAudioType.eAT_Sound);
		
		if(ucPrizeType == eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_TREASURE
		|| ucPrizeType == eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_SHELL_MONEY)
		{
			AudioClip spawnClip = Resources.Load("Aquarium/Audio/pickupspawn") as AudioClip;
			audioSource.clip = spawnClip;
			audioSource.Play();
			poPrizeBonus.SetActive( false );
		}
		else
		{
			AudioClip expClip = Resources.Load("Aquarium/Audio/pickupexp") as AudioClip;
			audioSource.clip = expClip;
			audioSource.Play();
			poPrizeBonus.SetActive( true );
			
			// The bonus is usAmount divided by ten, rounded up. For example, 25 gives 2, then the
			// remainder 5 raises it to 3; 30 stays 3.
			ushort bonus = (ushort)(usAmount / 10);
			if(usAmount % 10 != 0) bonus ++;
			m_BonusNumLabel.text = bonus.ToString();
		}
		
		tagAQUARIUM_PICK_UP_TREASURE_REQ  req2;
		
		req2.ucBonusType = (byte)ucPrizeType;
		req2.uiFishID = uiFishIndex;
		req2.uiHostID = AquariumMgr.Instance.GetHostID();
		req2.uiFishKind = uiFishKind;
		
		NetPacket.Instance.SendC2SOCIAL_AQUARIUM_PICK_UP_TREASURE_REQ(req2);
	}
	
}
