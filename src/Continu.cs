/*
 * Resumes play from the pause screen: it hides the pause UI and either resumes the game and
 * background music at once or, when DianDianMgr.readyAniFlag is false, first plays a Ready
 * animation and a 3-2-1 countdown. The countdown runs on tween callbacks: PlayReady subscribes
 * ReadyCount to the finish events of both the Ready and Ready_123 scale tweens. Each callback
 * shows the next number until ReadyCountDown drops below 1, then unsubscribes and resumes play.
 */
using UnityEngine;

public class Continu : MonoBehaviour {
	//開始倒數變數
	private int ReadyCountDown = 3;
	void OnClick(){
		// A disabled component ignores the click, so nothing resumes while this script is off.
		if(enabled)	{//假如開啟的話,進入如下動作
			//開始播放遊戲
			DianDianMgr.Instance.PauseUI.SetActive(false);

			//繼續播放音樂
			if(DianDianMgr.Instance.readyAniFlag){
				// These same three steps end the countdown in ReadyCount, so play restarts in the
				// same state on either path.
				DianDianMgr.Instance.bStartPlay = true;
				DianDianMgr.Instance.paused = false; 
				AudioMgr.Instance.SetResume(eAudioType.eAT_BGSource);
				
			}else{
				PlayReady();
			}
		}
	}

	void PlayReady(){
		//倒數初始化
		ReadyCountDown = 3;

		//開啟隱藏動畫遮罩
		DianDianMgr.Instance.Ready_BG.SetActive(true);
		
		//顯示ready
		DianDianMgr.Instance.Ready.SetActive(true);

		//動畫消除
		DianDianMgr.Instance.Ready.GetComponent<TweenScale>().delay = 0.0f;
		DianDianMgr.Instance.Ready.GetComponent<TweenScale>().Reset();
		DianDianMgr.Instance.Ready.GetComponent<TweenScale>().Play(true);

		//註冊函式
		DianDianMgr.Instance.Ready.GetComponent<TweenScale>().onFinished += ReadyCount;
		DianDianMgr.Instance.Ready_123.GetComponent<TweenScale>().onFinished += ReadyCount;
	}
	
	/// <summary>
	/// Runs once per finished tween. With ReadyCountDown at 3 it shows sprite Ready-3, plays its
	/// tweens and a sound, and leaves the count at 2. The Ready_123 tween finishing then gives
	/// Ready-2 and Ready-1, and the fourth call, with the count at 0, ends the countdown.
	/// </summary>
	void ReadyCount(UITweener tween)
	{
		//ready stop
		DianDianMgr.Instance.Ready.SetActive(false);
		
		//ready是否完畢
		if(ReadyCountDown < 1)
		{
			//關閉倒數動畫
			DianDianMgr.Instance.Ready_123.SetActive(false);
			//關閉隱藏遮罩
			DianDianMgr.Instance.Ready_BG.SetActive(false);
			//解除綁定
			DianDianMgr.Instance.Ready.GetComponent<TweenScale>().onFinished -= ReadyCount;
			DianDianMgr.Instance.Ready_123.GetComponent<TweenScale>().onFinished -= ReadyCount;
			
			//可以開始週期播放點點
			DianDianMgr.Instance.bStartPlay = true;
			DianDianMgr.Instance.paused = false; 
			AudioMgr.Instance.SetResume(eAudioType.eAT_BGSource);
		}
		else
		{
			//改顯示圖片
			DianDianMgr.Instance.Ready_123.SetActive(true);
			DianDianMgr.Instance.Ready_123.GetComponent<UISprite>().spriteName = "Ready-" + ReadyCountDown; 
			
			//動畫初始
			DianDianMgr.Instance.Ready_123.GetComponent<TweenScale>().Reset();
			DianDianMgr.Instance.Ready_123.GetComponent<TweenAlpha>().Reset();
			DianDianMgr.Instance.Ready_123.GetComponent<TweenScale>().Play(true);
			DianDianMgr.Instance.Ready_123.GetComponent<TweenAlpha>().Play(true);

			//取得音源
			AudioClip lalaclip = Resources.Load ("Music/lala") as AudioClip;
			
			//播音效
			Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, lalaclip, false, 0.0f, 0, 0.7f, 1.0f);
			//數字遞減
			ReadyCountDown -= 1;
		}
	}
}
