/*
 * Moves one aquarium fish around the tank and tracks its hunger, growth and breeding. CreateFish
 * builds it from a prefab and InitFishData loads its per-kind behaviour table and picture table
 * through AquariumMgr. Each frame Refresh runs a once-per-second life tick, then an action state
 * machine, then refreshes AquaFishUI. The state machine moves the fish toward a target point,
 * starts turns, and picks the next action from per-action table entries. Position, target,
 * heading, speed, facing and status are shared fields that AquaFishUI reads through the getters.
 * Refresh does nothing until InitFishData has set the loaded flag.
 */
using System;
using UnityEngine;
using static Libs;

public class CAquariumFish : MonoBehaviour 
{
	public const uint AQUA_ACT_NAME_LENGTH = 50;
	public const uint AQUA_SAFE_DISTANCE = 20;
	
	/// <summary>
	/// Multiplies m_fSpeed in RefreshPos before the step is applied, so a speed of 50 moves the
	/// fish 65 pixels per second.
	/// </summary>
	public const float MOBILE_SPEED_ADJUST = 1.3f;
		
	private AquariumMgr m_poAquaMgr;
	private CAquariumCsv m_poAquaCsv;
	private CAquariumPicCsv m_poAquaPicCsv;
	
	/// <summary>
	/// Per-kind behaviour table. tActionInfo is indexed by the numeric value of eAquaFishAction, so
	/// every action the fish can enter needs an entry.
	/// </summary>
	private C_AQUA_FISH_INFO m_ptFishInfo;
	/// <summary>
	/// usPicW/usPicH bound the random target points; usFishW/usFishH bound the wall clamps in
	/// HitWall.
	/// </summary>
	private C_AQUA_PIC m_ptFishPicInfo;
	/// <summary>
	/// Live decrements the HP, growth and breed counters inside this copy; GetFishData hands the
	/// current values out.
	/// </summary>
	private tagAQUARIUM_FISH_DATA m_tFish;
	public  eAquaFishStatus m_ucStatus;
	private byte m_ucTarFeedID;
 
	public  eAquaFishAction m_ucActID;
	/// <summary>
	/// SetNextAct restores this when the current action's ucNextChance is 0, so the fish falls back
	/// to what it did before.
	/// </summary>
	private eAquaFishAction m_ucPrevActID;
	/// <summary>
	/// Seconds since the current action started; RefreshAct compares it with the action's fActTime.
	/// </summary>
	private float m_fActTime;
	/// <summary>
	/// Carries fractional seconds between frames for the one-second tick in LiveProcess.
	/// </summary>
	private float m_fLiveTime;
 
	/// <summary>
	/// Pixels per second before MOBILE_SPEED_ADJUST. It is reloaded from sInitialSpeed on action
	/// changes and decayed toward sFinalSpeed in RefreshPos.
	/// </summary>
	private float m_fSpeed;
	/// <summary>
	/// Centre of the fish in screen pixels; GetFishPicPosX/Y subtract half the picture size to get
	/// the corner.
	/// </summary>
	public float m_fPosX;
	public float m_fPosY;

	private float m_fTargetX;
	private float m_fTargetY;
	
	/// <summary>
	/// Normalised heading, recomputed each moving frame; REBOUND-mode target picks and Rebound
	/// build new targets from it.
	/// </summary>
	private float m_fUnitVecX;
	private float m_fUnitVecY;
	
	private eAquaFishDirection m_ucDirec;
	
	/// <summary>
	/// Phase of the vertical sine bob added in RefreshPos.
	/// </summary>
	private float m_fSwimBladder;
	
	/// <summary>
	/// Parameter of the entry arc, in radians, advanced only in the AQUA_ENTER case.
	/// </summary>
	private float m_fEnterDegree;
	
	private float m_fCursorOnFishTimer;
	
	/// <summary>
	/// Counts consecutive waits; AIProcess uses it to decide when the fish falls asleep.
	/// </summary>
	private byte m_ucSleepyPower;
	
	public Transform m_poFishObj;
	private AquaFishUI m_poFishUI;
	private bool m_bIsLoad;
	
	private void Awake()
	{
		// InitFishData calls InitFishUI on this component, so the prefab must carry AquaFishUI
		// next to this script.
		m_poFishObj = transform;
		m_poFishUI = transform.GetComponent<AquaFishUI>();
	}
	
	// !unity stuff
	public void InitFishData(tagAQUARIUM_FISH_DATA tFishData, bool bOpening)
	{
		// Resets all motion and action state for the given fish data, then places the fish either
		// on the entry arc (bOpening) or at a random on-screen point swimming to another random
		// point.
		m_ucSleepyPower = 0;
		
		m_tFish = tFishData;
		
		m_poAquaMgr = AquariumMgr.Instance;
		m_poAquaCsv = AquariumMgr.Instance.GetAquariumCsv();
		if(m_poAquaCsv == null)
			Debug.Log("GetAquariumFishCsv Fail");
		
		m_poAquaPicCsv = AquariumMgr.Instance.GetAquariumPicCsv();
		if(m_poAquaPicCsv == null)
			Debug.Log("GetAquariumPicCsv Fail");
		
		m_ptFishInfo = m_poAquaCsv.GetAquariumFish(tFishData.uiFishKind);
		if(m_ptFishInfo == null)
			Debug.Log("GetAquariumFish Fail");
		
		m_ptFishPicInfo = m_poAquaPicCsv.GetAquariumPicInfo(tFishData.uiFishKind);
		if(m_ptFishPicInfo == null)
			Debug.Log("GetAquariumPicInfo Fail");
		
		m_ucTarFeedID = 0;
		m_ucActID = eAquaFishAction.AQUA_WAIT;
		m_ucPrevActID = eAquaFishAction.AQUA_WAIT;

		m_fSpeed = 0;	
		m_fActTime = 0;
		m_fSwimBladder = 0;
		m_fCursorOnFishTimer = 0;
		m_fLiveTime = 0;	
		
		m_ucStatus = eAquaFishStatus.AQUA_NORMAL;
		m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_0_DEGREE;
		
		m_fPosX = 0;	
		m_fPosY = 0;

		m_fTargetX = 0;
		m_fTargetY = 0;
		
		m_fUnitVecX = 1;
		m_fUnitVecY = 0;
		
		m_fEnterDegree = 0;
		if(bOpening == true)
		{
			SetFishOpening();
		}
		else
		{
			// The random centre lies between half the picture width and the screen width minus
			// half of it, so the whole picture starts on screen. With a 100-pixel picture the
			// centre starts at 50 or more.
			m_fPosX = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_W - m_ptFishPicInfo.usPicW) + m_ptFishPicInfo.usPicW/2;
			m_fPosY = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_H - m_ptFishPicInfo.usPicH) + m_ptFishPicInfo.usPicH/2;
			
			m_fTargetX = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_W - m_ptFishPicInfo.usPicW) + m_ptFishPicInfo.usPicW/2;
			m_fTargetY = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_H - m_ptFishPicInfo.usPicH) + m_ptFishPicInfo.usPicH/2;
			
			// If the SWIM table entry has bChangeTarget set, this replaces the target chosen just
			// above.
			SetActID(eAquaFishAction.AQUA_SWIM);
		}

		// Initial heading toward the target. Non-opening fish in REBOUND mode build their next
		// target from it before RefreshPos first recomputes it.
		float length = CalDistance(m_fPosX, m_fPosY, m_fTargetX, m_fTargetY);
		m_fUnitVecX = CalUnitVector(m_fPosX, m_fTargetX, length);
		m_fUnitVecY = CalUnitVector(m_fPosY, m_fTargetY, length);
		
		// Refresh checks this flag and skips the fish until initialisation has finished.
		m_bIsLoad = true;
		
		m_poFishUI.InitFishUI();
	}
	
	~CAquariumFish()
	{
	}
	
	// !New
	public static CAquariumFish CreateFish(tagAQUARIUM_FISH_DATA tFishData, bool bOpening)
	{
		// Returns null outside the Aquarium scene. Otherwise it instantiates the prefab, puts it
		// under the AquaContent object and initialises it.
		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
		{
			return null;
		}
		
		GameObject go = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Aquarium/fish"),new Vector3(0,0,1),Quaternion.identity) as GameObject;
			go.transform.parent = GameObject.Find("AquaContent").transform;
			// Assigning transform.parent keeps the world scale, so the local scale is reset to 1
			// relative to the new parent afterwards.
			go.transform.localScale = new Vector3(1,1,1);
		
		CAquariumFish poAquaFish = go.GetComponent<CAquariumFish>();
		
		poAquaFish.InitFishData(tFishData, bOpening);
		
		return poAquaFish;
	}
	public bool IsVisible()
	{
		// Refresh skips invisible fish, so hiding a fish freezes its movement and life counters.
		return m_poFishUI.IsVisible();
	}
	public void SetVisible(bool isVisible)
	{
		m_poFishUI.SetVisible(isVisible);
	}
	
	// !Act
	public void Refresh(float fTimePass)
	{
		// The life tick runs before the AI and the UI refresh runs last, so the UI shows this
		// frame's status and position.
		if(!IsLoad() ||
			!IsVisible())
			return;
		
		LiveProcess(fTimePass);
		AIProcess(fTimePass);
		
		m_poFishUI.RefreshFishUI(fTimePass);
		
	}
	
	// !Act
	private void AIProcess(float fTimePass)
	{
		// The timer advances for every action, including TURN and ENTER, which do not read it.
		m_fActTime += fTimePass;
		
		// This uses the non-forcible setter, so the priority rule in SetFishStatus can keep a
		// higher status in place.
		if((m_ucActID != eAquaFishAction.AQUA_SLEEP_ACT) && (m_ucStatus == eAquaFishStatus.AQUA_SLEEP))
			SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
		
		switch(m_ucActID)
		{
			case eAquaFishAction.AQUA_WAIT:
			
				// While waiting, diagonal frames step toward level each frame. RIGHT_0 and
				// LEFT_0 are left as is.
				if(m_ucDirec == eAquaFishDirection.AQUA_ANGLE_RIGHT_54_DEGREE)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_18_DEGREE;
				else if(m_ucDirec == eAquaFishDirection.AQUA_ANGLE_RIGHT_234_DEGREE)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_198_DEGREE;
				else if((m_ucDirec == eAquaFishDirection.AQUA_ANGLE_RIGHT_18_DEGREE) ||
					(m_ucDirec == eAquaFishDirection.AQUA_ANGLE_RIGHT_198_DEGREE))
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_0_DEGREE;
				
				if(m_ucDirec == eAquaFishDirection.AQUA_ANGLE_LEFT_234_DEGREE)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_198_DEGREE;
				else if(m_ucDirec == eAquaFishDirection.AQUA_ANGLE_LEFT_54_DEGREE)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_18_DEGREE;
				else if((m_ucDirec == eAquaFishDirection.AQUA_ANGLE_LEFT_18_DEGREE) ||
					(m_ucDirec == eAquaFishDirection.AQUA_ANGLE_LEFT_198_DEGREE))
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_0_DEGREE;
			
				// Waiting caps speed at 50 so a fish that enters WAIT from a fast action slows
				// down at once.
				if(m_fSpeed > 50)
					m_fSpeed = 50;
			
				// Action time expired. With sleepiness 0 or 1 the next action is picked, and
				// sleepiness rises if that pick is WAIT again. At 3 or more the fish tries to
				// sleep. At 2 the counter is rolled, and because m_fActTime is not reset here the
				// roll repeats next frame: 1 in 3 it drops to 1 and the next frame picks a new
				// action, otherwise it reaches 3 and the next frame tries to sleep.
				if(RefreshAct(fTimePass) == true)
				{				
					if(m_ucSleepyPower >= 3)
					{
						if(GetFishStatus() != eAquaFishStatus.AQUA_SLEEP)
							SetFishStatus(eAquaFishStatus.AQUA_SLEEP);
						
						// SLEEP_ACT starts only if the priority rule let the SLEEP status through;
						// otherwise the fish picks a normal next action.
						if(m_ucStatus == eAquaFishStatus.AQUA_SLEEP)
						{
							SetActID(eAquaFishAction.AQUA_SLEEP_ACT, true);
							m_ucSleepyPower = 0;
						}
						else
						{
							SetNextAct();
						}
					}
					else if(m_ucSleepyPower > 1)
					{
						if(UnityEngine.Random.Range(0,3) == 0)
							--m_ucSleepyPower;
						else
							++m_ucSleepyPower;
					}
					else
					{
						SetNextAct();
						
						if(m_ucActID == eAquaFishAction.AQUA_WAIT)
							++m_ucSleepyPower;
					}
				}
				
				if(RefreshPos(fTimePass) == true)
				{
					SetNextAct();
				}
				
			break;
		
			case eAquaFishAction.AQUA_SWIM:
			
				// Both checks run in the same frame; if the first one switches action, RefreshPos
				// works with the newly chosen action's table entry.
				if(RefreshAct(fTimePass) == true)
				{
					SetNextAct();
				}
				
				if(RefreshPos(fTimePass) == true)
				{
					SetNextAct();
				}
				
			break;
			
			case eAquaFishAction.AQUA_TURN:
				
				// A turn lasts as long as the UI's turn animation. Passing false keeps the target
				// that caused the turn. Because SetActID recorded the interrupted action, a TURN
				// entry with ucNextChance 0 returns the fish to it.
				if(m_poFishUI.IsTurnDone())
				{
					SetNextAct(false);
				}
				
			break;
			
			case eAquaFishAction.AQUA_FLEE:
				
				if(RefreshAct(fTimePass) == true)
				{
					SetNextAct();
				}
				
				if(RefreshPos(fTimePass) == true)
				{
					SetNextAct();
				}
				
			break;
			
			case eAquaFishAction.AQUA_HAPPY_ACT:
			// The status stays HAPPY for the whole action and goes back to NORMAL when the action
			// ends by time or by reaching its target.
			if(GetFishStatus() != eAquaFishStatus.AQUA_HAPPY)
				SetFishStatus(eAquaFishStatus.AQUA_HAPPY);
				if(RefreshAct(fTimePass) == true)
				{
					SetNextAct();
					SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				
				if(RefreshPos(fTimePass) == true)
				{
					SetNextAct();
					SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				
			break;
			
			case eAquaFishAction.AQUA_ANGRY_ACT:
			if(GetFishStatus() != eAquaFishStatus.AQUA_ANGER)
				SetFishStatus(eAquaFishStatus.AQUA_ANGER);
			if(RefreshAct(fTimePass) == true)
				{
				SetNextAct();
				SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				if(RefreshPos(fTimePass) == true)
				{
				SetNextAct();
				SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				
			break;
			
			case eAquaFishAction.AQUA_CHASE:
				// Fullness ratio, e.g. usLastHP 95 of usMaxHP 100 gives 0.95. When the local
				// player is the host, a fish above 0.9 stops chasing.
				float fHP = ((float)m_tFish.usLastHP)/((float)m_tFish.usMaxHP);
				if(m_poAquaMgr.GetHostID() == m_poAquaMgr.GetPlayerID() && fHP > 0.9f)
				{
					SetNextAct();
				}else if(m_poAquaMgr.GetFeed(m_ucTarFeedID) != null)
				{
					// The target follows the feed's current position every frame. Reaching it
					// makes RefreshPos eat and delete the feed, and the fish then switches to
					// LOVE_ACT.
					m_fTargetX = m_poAquaMgr.GetFeed(m_ucTarFeedID).fPosX;
					m_fTargetY = m_poAquaMgr.GetFeed(m_ucTarFeedID).fPosY;
					if(RefreshPos(fTimePass) == true)
					{
						SetActID(eAquaFishAction.AQUA_LOVE_ACT);
					}
				}else
				{
					SetNextAct();
				}
			break;
			
			case eAquaFishAction.AQUA_ENTER:
				// SetDirection is called every frame so the facing follows the target set in
				// SetFishOpening. Frames at or below RIGHT_234 in enum order run the arc forward
				// from 0; others run it backward from pi.
				SetDirection();  
			
				if(m_ucDirec <= eAquaFishDirection.AQUA_ANGLE_RIGHT_234_DEGREE)
				{
					// Each frame the parameter moves by speed/100 radians per second. x moves 200
					// pixels per radian and y by 450 times the change in its sine. From 0 to pi/2
					// the fish travels about 314 pixels across and 450 down the y axis. Example:
					// speed 100 and a 0.02 s frame advance the parameter 0.02 and x by 4.
					float fThisEnterDegree = m_fEnterDegree + m_fSpeed/100 * fTimePass;
					m_fPosX = m_fPosX + (fThisEnterDegree - m_fEnterDegree)*200;
					m_fPosY = m_fPosY + (float)(Math.Sin(fThisEnterDegree) - Math.Sin(m_fEnterDegree))*450;
				
					m_fEnterDegree = fThisEnterDegree;
					if(m_fEnterDegree >= ((float)Math.PI/2))
					{
						SetNextAct();
					}		
				}else
				{
					// Mirror of the forward arc. Going from pi down to pi/2, x decreases by about
					// 314 while sin rises from 0 to 1, so y still gains 450.
					float fThisEnterDegree = m_fEnterDegree - m_fSpeed/100 * fTimePass;
					m_fPosX = m_fPosX + (fThisEnterDegree - m_fEnterDegree)*200;
					m_fPosY = m_fPosY + (float)(Math.Sin(fThisEnterDegree) - Math.Sin(m_fEnterDegree))*450;
				
					m_fEnterDegree = fThisEnterDegree;
					if(m_fEnterDegree <= ((float)Math.PI/2))
					{
						SetNextAct();
					}
				}
			
			break;
			
			case eAquaFishAction.AQUA_SLEEP_ACT:
				if(RefreshAct(fTimePass) == true)
				{
					SetNextAct();
					// If SetNextAct picks SLEEP_ACT again, the SLEEP status is kept instead of
					// being reset.
					if(m_ucActID != eAquaFishAction.AQUA_SLEEP_ACT)
						SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				
				if(RefreshPos(fTimePass) == true)
				{
					SetNextAct();
				}
				
			break;
			
			case eAquaFishAction.AQUA_LOVE_ACT:
			if(GetFishStatus() != eAquaFishStatus.AQUA_LOVE)
				SetFishStatus(eAquaFishStatus.AQUA_LOVE);
			if(RefreshAct(fTimePass) == true)
				{
				SetNextAct();
				SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				if(RefreshPos(fTimePass) == true)
				{
				SetNextAct();
				SetFishStatus(eAquaFishStatus.AQUA_NORMAL);
				}
				
			break;
		}
				
	}
	
	public void SetFishStatus(eAquaFishStatus ucStatus)
	{
		// Non-forcible form, subject to the priority rule below.
		SetFishStatus(ucStatus, false);
	}
	
	public void SetFishStatus(eAquaFishStatus ucStatus, bool bForcible)
	{
		// Forcible changes always apply. Otherwise a status below ANIMATION01 in enum order can be
		// replaced by anything, while a status at or above it is replaced only by a larger enum
		// value. Each applied change refreshes the status UI.
		if(bForcible == true)
		{
			m_ucStatus = ucStatus;
			m_poFishUI.UpdateFishStatusUI();
		}
		else
		{
			if(m_ucStatus < eAquaFishStatus.AQUA_ANIMATION01 ||
					( (m_ucStatus >= eAquaFishStatus.AQUA_ANIMATION01) && (m_ucStatus < ucStatus) ) )
			{
				m_ucStatus = ucStatus;
				m_poFishUI.UpdateFishStatusUI();
			}
		}
	}
	
	public void SetActID(eAquaFishAction ucActID)
	{
		SetActID(ucActID, true);
	}
	
	/// <summary>
	/// Records the previous action for SetNextAct's fallback and restarts the action timer. A zero
	/// sInitialSpeed keeps the current speed.
	/// </summary>
	public void SetActID(eAquaFishAction ucActID, bool bChangeTarget)
	{	
		m_ucPrevActID = m_ucActID;
		m_ucActID 	  = ucActID;
		m_fActTime	  = 0;
		
		if(m_ptFishInfo.tActionInfo[(int)m_ucActID].sInitialSpeed != 0)
			m_fSpeed	  = m_ptFishInfo.tActionInfo[(int)m_ucActID].sInitialSpeed;
		
		if((bChangeTarget == true) &&
			(m_ptFishInfo.ucAI_Mode != eAquaFishAI.AQUA_AI_REBOUND) && 
			(m_ptFishInfo.tActionInfo[(int)m_ucActID].bChangeTarget == true))
		{
			// Normal AI: a fresh random on-screen point, bounded in the same way as the spawn
			// position.
			m_fTargetX = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_W - m_ptFishPicInfo.usPicW) + m_ptFishPicInfo.usPicW/2;
			m_fTargetY = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_H - m_ptFishPicInfo.usPicH) + m_ptFishPicInfo.usPicH/2;
		}
		else if((bChangeTarget == true) &&
			(m_ptFishInfo.ucAI_Mode == eAquaFishAI.AQUA_AI_REBOUND) && 
			(m_ptFishInfo.tActionInfo[(int)m_ucActID].bChangeTarget == true))
		{
			// REBOUND AI: the heading scaled by 1000, measured from the coordinate origin, not
			// from the fish. Heading (0.6, 0.8) gives target (600, 800).
			m_fTargetX = m_fUnitVecX*1000; //unit 1000
			m_fTargetY = m_fUnitVecY*1000; 
		}
	}
	
	public void SetNextAct()
	{
		SetNextAct(true);
	}
	
	public void SetNextAct(bool bChangeTarget)
	{	
		// ucNextChance is out of 10 against an integer roll from 0 to 9. A chance of 7 selects
		// aucNextAct[0] 70% of the time and aucNextAct[1] otherwise; a chance of 10 or more always
		// selects [0]; 0 returns to the previous action without updating it.
		m_fActTime = 0;
		
		if(m_ptFishInfo.tActionInfo[(int)m_ucActID].ucNextChance == 0)
		{
			m_ucActID = m_ucPrevActID;
		}
		else if(m_ptFishInfo.tActionInfo[(int)m_ucActID].ucNextChance > UnityEngine.Random.Range(0,10))
		{
			m_ucPrevActID = m_ucActID;
			m_ucActID = (eAquaFishAction)m_ptFishInfo.tActionInfo[(int)m_ucActID].aucNextAct[0];
		}
		else
		{
			m_ucPrevActID = m_ucActID;
			m_ucActID = (eAquaFishAction)m_ptFishInfo.tActionInfo[(int)m_ucActID].aucNextAct[1];
		}
		
		// Speed and target handling match SetActID but apply to the newly chosen action.
		if(m_ptFishInfo.tActionInfo[(int)m_ucActID].sInitialSpeed != 0)
			m_fSpeed	  = m_ptFishInfo.tActionInfo[(int)m_ucActID].sInitialSpeed;
		
		if((bChangeTarget == true) &&
			(m_ptFishInfo.ucAI_Mode != eAquaFishAI.AQUA_AI_REBOUND) && 
			(m_ptFishInfo.tActionInfo[(int)m_ucActID].bChangeTarget == true))
		{
			m_fTargetX = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_W - m_ptFishPicInfo.usPicW) + m_ptFishPicInfo.usPicW/2;
			m_fTargetY = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_H - m_ptFishPicInfo.usPicH) + m_ptFishPicInfo.usPicH/2;
		}
		else if((bChangeTarget == true) &&
			(m_ptFishInfo.ucAI_Mode == eAquaFishAI.AQUA_AI_REBOUND) && 
			(m_ptFishInfo.tActionInfo[(int)m_ucActID].bChangeTarget == true))
		{
			m_fTargetX = m_fUnitVecX*1000; //unit 1000
			m_fTargetY = m_fUnitVecY*1000; 
		}
	}
	
	public eAquaFishAction GetActID()
	{
		return m_ucActID;
	}
	
	public float GetActTime()
	{
		return m_fActTime;
	}
	
	public float GetChangePicHz()
	{
		// Divides the table rate by the current speed, so faster fish get a smaller value.
		// Example: 10 at speed 50 gives 0.2.
		return m_ptFishInfo.fChangePicHz/m_fSpeed;
	}
	
	// !Get Data Element
	public uint GetFishKind()
	{
		return m_tFish.uiFishKind;
	}
	
	public uint GetFryKind()
	{
		// Integer division drops the last two decimal digits, then 1 is added: kind 1234 gives fry
		// kind 1201.
		uint uiFishKind = m_tFish.uiFishKind/100;	
			 uiFishKind = uiFishKind*100 + 1;
		
		return uiFishKind;
	}
	
	public eAquaFishStatus GetFishStatus()
	{
		return m_ucStatus;
	}
	
	public uint GetFishIndex()
	{
		return m_tFish.uiFishID;
	}
	
	public C_AQUA_FISH_INFO GetFishInfo()
	{
		return m_ptFishInfo;
	}
	
	public C_AQUA_PIC GetFishPicInfo()
	{
		return m_ptFishPicInfo;
	}
	
	public tagAQUARIUM_FISH_DATA GetFishData()
	{
		return m_tFish;
	}
	public void SetFishData(tagAQUARIUM_FISH_DATA ptFish)
	{
		// Only the picture info is reloaded for the new kind; the behaviour table from
		// InitFishData stays in use.
		m_tFish = ptFish;
		m_ptFishPicInfo = m_poAquaPicCsv.GetAquariumPicInfo(m_tFish.uiFishKind);
	}
	
	public void SetFishOpening()
	{		
		// Places the fish above the tank at y = -100 and starts AQUA_ENTER.
		if(m_ptFishPicInfo == null)
			Debug.Log("FishPicInfo is null!");
		
		m_fPosX = UnityEngine.Random.Range(0,AquariumConst.AQUA_SCREEN_PIXELS_W - m_ptFishPicInfo.usPicW) + m_ptFishPicInfo.usPicW/2;
		m_fPosY = -100;
		
		// Fish in the left half enter along an arc moving right, starting at parameter 0; the rest
		// move left, starting at pi. The target is the arc's end point, about 314 pixels sideways
		// and 450 pixels along y, so SetDirection faces the fish the way it travels.
		if(m_fPosX <= AquariumConst.AQUA_SCREEN_PIXELS_W/2)
		{
			m_fEnterDegree = 0;
			
			m_fTargetX      = m_fPosX + (float)Math.PI*100;
			m_fTargetY      = m_fPosY + (float)Math.Sin(Math.PI/2)*450;
		}else
		{
			m_fEnterDegree = (float)Math.PI;
			
			m_fTargetX      = m_fPosX - (float)Math.PI*100;
			m_fTargetY      = m_fPosY + (float)Math.Sin(Math.PI/2)*450;
		}
		SetActID(eAquaFishAction.AQUA_ENTER);
		AudioClip audio = Resources.Load("Aquarium/audio/buyfish") as AudioClip;
		Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, audio, false, 0, 0, 0.7f, 1.0f);
	}
	
	public float CalDistance(float fPosX, float fPosY, float fTarPosX,  float fTarPosY)
	{
		// Straight-line pixel distance between the two points.
		return (float)System.Math.Sqrt((fTarPosX-fPosX)*(fTarPosX-fPosX) + (fTarPosY-fPosY)*(fTarPosY-fPosY));
	}
	
	public float CalUnitVector(float fPos, float fTarPos, float fLength)
	{
		// One component of the unit vector from position to target: an offset of (3, 4) with
		// length 5 gives 0.6 and 0.8.
		return (fTarPos-fPos)/fLength;
	}
	
	public float GetFishPosX()
	{
		return m_fPosX;
	}
	
	public float GetFishPosY()
	{
		return m_fPosY;
	}
	
	public float GetFishPicPosX()
	{
		// Left edge of the picture, computed from the centre position.
		return m_fPosX - m_ptFishPicInfo.usPicW/2;
	}
	
	public float GetFishPicPosY()
	{
		return m_fPosY - m_ptFishPicInfo.usPicH/2;
	}
	
	public float GetFishRealPosX()
	{
		// Reads the transform rather than m_fPosX, so it reports where the object actually sits in
		// the scene.
		return transform.localPosition.x;
	}
	
	public float GetFishRealPosY()
	{
		return transform.localPosition.y;
	}
	
	public eAquaFishDirection GetDirection()
	{
		return m_ucDirec;
	}
	
	public short GetAngle()
	{
		// The table angle for the current facing frame, indexed by the direction enum value.
		return m_ptFishInfo.sDirecAngle[(int)m_ucDirec];
	}
	
	public float GetSpeed()
	{
		return m_fSpeed;
	}
	
	public void SetTargetPos(float fTargetX, float fTargetY)
	{
		m_fTargetX = fTargetX;
		m_fTargetY = fTargetY;
	}
	
	public void SetTargetFeed(byte ucFeedIndex)
	{
		m_ucTarFeedID = ucFeedIndex;
	}
	
	public float GetHpPercentage()
	{
		return ((float)m_tFish.usLastHP)/((float)m_tFish.usMaxHP);
	}
	
	public void SetCursorOnFishTimer(float fTimer)
	{
		m_fCursorOnFishTimer = fTimer;
	}
	
	public float GetCursorOnFishTimer()
	{
		return m_fCursorOnFishTimer;
	}
	
	private bool RefreshAct(float fTimePass)
	{
		// An fActTime of 0 marks an untimed action, which ends only through RefreshPos or an
		// explicit change.
		if((m_ptFishInfo.tActionInfo[(int)m_ucActID].fActTime != 0) && 
			(m_fActTime >= m_ptFishInfo.tActionInfo[(int)m_ucActID].fActTime))
		{
			return true;
		}
		
		return false;
	}
	
	private bool RefreshPos(float fTimePass)
	{
		// Walls are clamped first, so the distance and heading below use the corrected position
		// and any new rebound target.
		HitWall();
		
		// Crossing between right- and left-facing frames starts a TURN. Passing false keeps the
		// target, and the rest of this call uses TURN's table entry.
		if((m_ptFishInfo.tActionInfo[(int)m_ucActID].bChangeDirec == true) &&
			(SetDirection() == true))
		{
			SetActID(eAquaFishAction.AQUA_TURN, false);
		}
		
		// Above the floor, speed drops by sAttenuateSpeed per second; at or below it, speed is set
		// to sFinalSpeed. Example: 120 with floor 60, decay 30 and a 0.5 s frame gives 105.
		if(m_fSpeed > m_ptFishInfo.tActionInfo[(int)m_ucActID].sFinalSpeed)
			m_fSpeed -= fTimePass*m_ptFishInfo.tActionInfo[(int)m_ucActID].sAttenuateSpeed;
		if(m_fSpeed <= m_ptFishInfo.tActionInfo[(int)m_ucActID].sFinalSpeed)
			m_fSpeed = m_ptFishInfo.tActionInfo[(int)m_ucActID].sFinalSpeed;
		
		float fDis = CalDistance(m_fPosX, m_fPosY, m_fTargetX, m_fTargetY);
	
		// A chasing fish arrives when it is within the feed's radius. It sends the eat request
		// before the feed is deleted.
		if((m_ucActID == eAquaFishAction.AQUA_CHASE) && (m_poAquaMgr.GetFeed(m_ucTarFeedID).ptFeedInfo.usFeedRadius >= fDis))
		{
			EatFeed(m_poAquaMgr.GetFeed(m_ucTarFeedID).uiKind);
			m_poAquaMgr.DeleteFeed(m_ucTarFeedID);
			return true;
		}
		else if((m_ucActID != eAquaFishAction.AQUA_CHASE) && ((m_fSpeed/20) >= fDis))
		{
			return true;
		}
		
		m_fUnitVecX = (m_fTargetX-m_fPosX)/fDis;
		m_fUnitVecY = (m_fTargetY-m_fPosY)/fDis;

		float fSpeedAdj = MOBILE_SPEED_ADJUST;
		
		float fSpeed = m_fSpeed*fSpeedAdj;
		m_fPosX = m_fPosX + m_fUnitVecX*fSpeed*fTimePass*1.0f;
		m_fPosY = m_fPosY + m_fUnitVecY*fSpeed*fTimePass*1.0f;
		
		// The bob adds only this frame's change in the sine times the amplitude, so the total
		// offset stays within plus or minus sSwimBladderAM around the path.
		if((m_ptFishInfo.fSwimBladderFM != 0) && 
			(m_ptFishInfo.sSwimBladderAM != 0))
		{
			m_fPosY = m_fPosY + (float)(Math.Sin(m_fSwimBladder + m_ptFishInfo.fSwimBladderFM*fTimePass)
								-Math.Sin(m_fSwimBladder))*m_ptFishInfo.sSwimBladderAM;
			m_fSwimBladder = m_fSwimBladder + m_ptFishInfo.fSwimBladderFM*fTimePass;
		}
		
		return false;
	}
	
	private void HitWall()
	{
		// Horizontal limits use the fish body width. A fleeing fish in rebound mode mirrors its
		// target. A REBOUND-AI fish that is not fleeing or chasing is sent to the opposite wall at
		// a random height. The position is clamped in every case.
		if((m_fPosX - m_ptFishPicInfo.usFishW/2) < 0)
		{
			if((m_ucActID == eAquaFishAction.AQUA_FLEE) && (m_ptFishInfo.bReboundMode == true))
			{	
				Rebound(-1, 1, m_ptFishInfo.usFleeDisplacement);
			}
			else if((m_ucActID != eAquaFishAction.AQUA_FLEE) && (m_ucActID != eAquaFishAction.AQUA_CHASE) && (m_ptFishInfo.ucAI_Mode== eAquaFishAI.AQUA_AI_REBOUND))
			{
				m_fTargetX = AquariumConst.AQUA_SCREEN_PIXELS_W;
				m_fTargetY = UnityEngine.Random.Range(0, AquariumConst.AQUA_SCREEN_PIXELS_H);
			}
			m_fPosX = m_ptFishPicInfo.usFishW/2;
		}
		else if((m_fPosX + m_ptFishPicInfo.usFishW/2) > AquariumConst.AQUA_SCREEN_PIXELS_W)
		{
			if((m_ucActID == eAquaFishAction.AQUA_FLEE) && (m_ptFishInfo.bReboundMode == true))
			{	
				Rebound(-1, 1, m_ptFishInfo.usFleeDisplacement);
			}
			else if((m_ucActID != eAquaFishAction.AQUA_FLEE) && (m_ucActID != eAquaFishAction.AQUA_CHASE) && (m_ptFishInfo.ucAI_Mode== eAquaFishAI.AQUA_AI_REBOUND))
			{
				m_fTargetX = 0;
				m_fTargetY = UnityEngine.Random.Range(0, AquariumConst.AQUA_SCREEN_PIXELS_H);
			}
			m_fPosX = AquariumConst.AQUA_SCREEN_PIXELS_W - m_ptFishPicInfo.usFishW/2;
		}
		
		// The bottom limit is 100 pixels inside the screen height. Vertical hits flip the vertical
		// part of the target direction, with REBOUND-AI fish given a length of 1000.
		if((m_fPosY - m_ptFishPicInfo.usFishH/2) < 0)
		{
			if((m_ucActID == eAquaFishAction.AQUA_FLEE) && (m_ptFishInfo.bReboundMode == true))
			{	
				Rebound(1, -1, m_ptFishInfo.usFleeDisplacement);
			}
			else if((m_ucActID != eAquaFishAction.AQUA_FLEE) && (m_ucActID != eAquaFishAction.AQUA_CHASE) && (m_ptFishInfo.ucAI_Mode== eAquaFishAI.AQUA_AI_REBOUND))
			{
				Rebound(1, -1, 1000);
			}
			m_fPosY = m_ptFishPicInfo.usFishH/2;
		}
		else if((m_fPosY + m_ptFishPicInfo.usFishH/2) > (AquariumConst.AQUA_SCREEN_PIXELS_H - 100))
		{
			if((m_ucActID == eAquaFishAction.AQUA_FLEE) && (m_ptFishInfo.bReboundMode == true))
			{	
				Rebound(1, -1, m_ptFishInfo.usFleeDisplacement);
			}
			else if((m_ucActID != eAquaFishAction.AQUA_FLEE) && (m_ucActID != eAquaFishAction.AQUA_CHASE) && (m_ptFishInfo.ucAI_Mode== eAquaFishAI.AQUA_AI_REBOUND))
			{
				Rebound(1, -1, 1000);
			}
			m_fPosY = AquariumConst.AQUA_SCREEN_PIXELS_H - 100 - m_ptFishPicInfo.usFishH/2;
		}
	}
	
	private void Rebound(int cX, int cY, float fLength)
	{
		// Takes the heading toward the current target, flips the components whose factor is -1,
		// and puts the new target fLength along it. Example: heading (0.6, -0.8) with factors (1,
		// -1) and length 1000 gives position plus (600, 800).
		float fDis = CalDistance(m_fPosX, m_fPosY, m_fTargetX, m_fTargetY);
		m_fUnitVecX = CalUnitVector(m_fPosX, m_fTargetX, fDis);
		m_fUnitVecY = CalUnitVector(m_fPosY, m_fTargetY, fDis);
		
		m_fTargetX = m_fPosX + m_fUnitVecX*cX*fLength;
		m_fTargetY = m_fPosY + m_fUnitVecY*cY*fLength;
	}
	
	private bool SetDirection()
	{
		float fThisCos 		= 0; 
		bool  bDirecChange 	= false;

		// Acos of dx/distance is the angle to the +x axis in radians, from 0 to pi. It does not
		// say whether the target is up or down, so the y comparisons below choose between each
		// pair of frames.
		fThisCos = (float)Math.Acos((m_fTargetX - m_fPosX)/CalDistance(m_fPosX, m_fPosY, m_fTargetX, m_fTargetY));
		if(fThisCos <= (Math.PI/2))
		{
			// Right-facing values are at or below RIGHT_54 and left-facing ones at or above
			// LEFT_234. True means the fish crossed between the two sets.
			if(m_ucDirec > eAquaFishDirection.AQUA_ANGLE_RIGHT_54_DEGREE)
				bDirecChange = true;
			
			// Example: a target straight to the right gives acos(1) = 0 and RIGHT_0. A ratio of
			// 0.7 gives about 0.795 rad, so RIGHT_18 is chosen when the fish's y is at or above
			// the target's y, and RIGHT_198 otherwise.
			if(fThisCos <= 0.314)
			{
				m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_0_DEGREE;
			}
			else if(fThisCos <= 0.942)
			{
				if(m_fPosY >= m_fTargetY)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_18_DEGREE;
				else
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_198_DEGREE;
			}
			else if(fThisCos <= (Math.PI/2))
			{
				if(m_fPosY >= m_fTargetY)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_54_DEGREE;
				else
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_RIGHT_234_DEGREE;
			}
		}
		else
		{
			if(m_ucDirec < eAquaFishDirection.AQUA_ANGLE_LEFT_234_DEGREE)
				bDirecChange = true;
			
			if(fThisCos >= 2.826)
			{
				m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_0_DEGREE;
			}
			else if(fThisCos >= 2.198)
			{
				if(m_fPosY >= m_fTargetY)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_18_DEGREE;
				else
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_198_DEGREE;
			}
			else if(fThisCos > (Math.PI/2))
			{
				if(m_fPosY >= m_fTargetY)
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_54_DEGREE;
				else
					m_ucDirec = eAquaFishDirection.AQUA_ANGLE_LEFT_234_DEGREE;
			}
		}
		
		return bDirecChange;
	}
	
	private void Live()
	{
		// Coin-type fish and empty fish skip the countdowns. They only get SPAWN forced once
		// breeding is due, or HUNGER set when HP is 0.
		if(m_tFish.bPosition_bCoinType || m_tFish.usLastHP == 0)
		{
			if(m_tFish.uiRemnantBreedTime == 0)
			{
				SetFishStatus(eAquaFishStatus.AQUA_SPAWN, true);
			}
			else if(m_tFish.usLastHP == 0 && m_ucStatus != eAquaFishStatus.AQUA_HUNGER)
			{
				SetFishStatus(eAquaFishStatus.AQUA_HUNGER);
			}
			return;
		}
		
		uint uiPastTime = 0;
		// Counts the ticks the remaining HP can pay for. Example: HP 10 and delta 3 allow 3 ticks,
		// so one queued tick passes 1. HP 2 and delta 3 allow 0 ticks, so 0 ticks pass and HP is
		// set to 0; the next tick then reaches the hunger branch above.
		uint uiMaxTimesToDecHungry = (uint)(m_tFish.usLastHP / m_tFish.ucDeltaHP);
		if(uiMaxTimesToDecHungry > m_tFish.uiActTimeInterval)
		{
			uiPastTime = m_tFish.uiActTimeInterval;
		}
		else
		{
			uiPastTime = (uint)(m_tFish.usLastHP / m_tFish.ucDeltaHP);
			m_tFish.usLastHP = 0;
		}
		
		//成長計數器倒數計時
		if(m_tFish.usRemnantGrowTime > 0)
		{
			if( uiPastTime >= m_tFish.usRemnantGrowTime )
			{
				m_tFish.usRemnantGrowTime = 0;

				//向Server詢問
				NetPacket.Instance.SendC2SOCIAL_AQUARIUM_GROW_UP_REQ(m_tFish.uiFishID);
			}
			else
			{
				m_tFish.usRemnantGrowTime -= (ushort)uiPastTime;
			}
		}
		
		//孵蛋計數器倒數計時
		if(uiPastTime >= m_tFish.uiRemnantBreedTime) 
		{
			m_tFish.uiRemnantBreedTime = 0;
			SetFishStatus(eAquaFishStatus.AQUA_SPAWN);
		}
		else
		{
			m_tFish.uiRemnantBreedTime -= uiPastTime;
		}
		
		//魚飽足感倒數計時
		if(m_tFish.usLastHP > 0)
		{
			// Example: HP 10, one tick and delta 3 leave 7. A hungry fish that still has HP is
			// forced back to NORMAL.
			m_tFish.usLastHP -= (ushort)((ushort)uiPastTime*m_tFish.ucDeltaHP);
			if(m_tFish.usLastHP < 0)
			{
				m_tFish.usLastHP = 0;
				SetFishStatus(eAquaFishStatus.AQUA_HUNGER);
			}
			else if(m_tFish.usLastHP > 0 && m_ucStatus == eAquaFishStatus.AQUA_HUNGER && m_ucStatus != eAquaFishStatus.AQUA_SPAWN)
			{
				SetFishStatus(eAquaFishStatus.AQUA_NORMAL,true);
			}
		}
		
		// The queued ticks are consumed, so the next call starts counting from zero.
		m_tFish.uiActTimeInterval = 0;
	}
	
	private void LiveProcess(float fTimePass)
	{
		// At most one tick runs per call. One second is subtracted and the remainder kept, so 1.3
		// s gives a tick and carries 0.3; a longer frame spreads its excess over later frames.
		if(m_tFish.bPosition_bCoinType == false)
		{
			m_fLiveTime += fTimePass;
			if(m_fLiveTime >= 1)
			{
				++(m_tFish.uiActTimeInterval);
				Live();
				--m_fLiveTime;
			}
		}
	}
	
	private void EatFeed(uint uiKind)
	{
		// Only the host sends the eat request and plays the sound; the caller deletes the feed for
		// every player.
		if(m_poAquaMgr.GetPlayerID() == m_poAquaMgr.GetHostID())
		{
			string strTemp = string.Format("魚缸系統-魚吃飼料 魚ID: {0} 飼料種類: {1}",
				m_tFish.uiFishID, uiKind);
			
			StaticMethods.DebugLog(strTemp);
		
			tagAQUARIUM_FEED_DATA tFodder = new tagAQUARIUM_FEED_DATA();
				tFodder.uiFishID	= m_tFish.uiFishID;
				tFodder.uiHostID	= m_poAquaMgr.GetHostID();
				tFodder.uiFishKind	= m_tFish.uiFishKind;
				tFodder.uiFodderKind= uiKind;
			
			AudioClip audio = Resources.Load("Aquarium/Audio/eat") as AudioClip;
			Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, audio, false, 0, 0, 0.7f, 1.0f);
			
			NetPacket.Instance.SendC2SOCIAL_AQUARIUM_EAT_FEED_REQ(tFodder);
		}
	}
	
	public void ScareFish(float x, float y)
	{
		// A scare within usFleeScope pixels sends the fish the flee distance directly away from
		// the scare point. Example: scare offset (30, 40) has length 50 and heading (0.6, 0.8), so
		// a displacement of 100 gives target position minus (60, 80). This overrides any target
		// SetActID picked.
		float length = CalDistance(m_fPosX, m_fPosY, x, y);
		if(m_ptFishInfo.usFleeScope >= length )
		{
			SetActID(eAquaFishAction.AQUA_FLEE);
			
			m_fUnitVecX = CalUnitVector(m_fPosX, x, length);
			m_fUnitVecY = CalUnitVector(m_fPosY, y, length);

			m_fTargetX = m_fPosX - m_fUnitVecX*m_ptFishInfo.usFleeDisplacement;
			m_fTargetY = m_fPosY - m_fUnitVecY*m_ptFishInfo.usFleeDisplacement;
		}
	}
	
	public bool IsLoad()
	{
		return m_bIsLoad;
	}
	
	//Call from FishStatus Click
	public void OnFishStatusClick()
	{
		// A fish ready to spawn hands out its reward. A hungry fish opens the feed panel: if the
		// panel sits below local y 100, its tween plays backward and calls ForceExpandUI when
		// finished; otherwise the panel is expanded at once.
		if(GetFishStatus() == eAquaFishStatus.AQUA_SPAWN)
		{
			Spawn();
		}
		else if(GetFishStatus() == eAquaFishStatus.AQUA_HUNGER)
		{
			if(CAquariumUIMgr.Instance.FeedUI.transform.localPosition.y < 100)
			{
				//slide up
				CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().eventReceiver = CAquariumUIMgr.Instance.FeedBtnUI.gameObject;
				CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().callWhenFinished = "ForceExpandUI";
				CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().Play(false);
			}
			else
			{
				//expand(maginfy) UI
				CAquariumUIMgr.Instance.FeedBtnUI.ForceExpandUI();
			}
		}
	}
	
	//Call from Aquarium Shake
	public void OnShakeTank()
	{
		// Shaking collects the reward only from fish in the SPAWN status.
		if(GetFishStatus() == eAquaFishStatus.AQUA_SPAWN)
		{
			Spawn();
		}
	}
	
	private void Spawn()
	{
		// Restarts the breed countdown from the fry entry for this fish's fry kind. The status is
		// forced past the priority rule so the SPAWN marker clears, back to SLEEP if the fish is
		// in its sleep action.
		uint uiKind = GetFryKind();
		m_tFish.uiRemnantBreedTime = m_poAquaMgr.GetFryData((int)uiKind).uiRemnantBreedTime;
		if(GetActID() == eAquaFishAction.AQUA_SLEEP_ACT)
		{
			SetFishStatus(eAquaFishStatus.AQUA_SLEEP, true);
		} 
		else
		{
			SetFishStatus(eAquaFishStatus.AQUA_NORMAL, true);
		}
		AudioClip audio = Resources.Load("Aquarium/Audio/pressBox") as AudioClip;
		Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, audio, false, 0, 0, 0.7f, 1.0f);
		
		// Asks the server to grant the pickup for this fish in the current host's tank.
		tagAQUARIUM_PICK_UP_TREASURE_REQ tagReq;
		tagReq.ucBonusType = 0;
		tagReq.uiFishID = m_tFish.uiFishID;
		tagReq.uiHostID = m_poAquaMgr.GetHostID();
		tagReq.uiFishKind = m_tFish.uiFishKind;
		NetPacket.Instance.SendC2SOCIAL_AQUARIUM_PICK_UP_TREASURE_REQ(tagReq);
	}
	
	//Call from FishStatus OnDoubleClick
	public void OnShowFishInfo()
	{
		// Opens the info panel for this fish's ID and kind.
		CAquariumUIMgr.Instance.FishInfoUI.ShowFishInfo(m_tFish.uiFishID, m_tFish.uiFishKind);
	}
}
