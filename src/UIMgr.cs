/*
 * Persistent manager for the shared UI. A single instance survives scene loads and finds the
 * bottom menu, the optional debug panel and the loading page by name. It reacts to scene changes
 * by showing or hiding the menubar and bottom menu. Static methods let other code register panels
 * in a fixed slot table keyed by ENUM_UI and open, close or refresh them. They also drive the
 * loading page's message and percentage, and map screen coordinates into the adjusted resolution
 * that CaculateResolution computes.
 */
#region Include

using System;
using UnityEngine;
using Blade;
using System.Collections.Generic;
using muse;

#endregion

public class UIMgr : MonoBehaviour {
	#region Root UI element

	public static BottomMenu		BottomMenuUI	= null;
	public static DebugPanel		DebugPanelUI	= null;
	public static GameObject		LoadingPage		= null;
	public static UILabel			LoadingPageMsg		= null;
	public static UILabel			LoadingPageProgress	= null;
	/// <summary>
	/// SetLoadingProgress clamps this to at most 1, and Update shows it as a percentage only while
	/// it is above 0.
	/// </summary>
	public static float				fLoadingProgress	= 0f;
	/// <summary>
	/// Holds the scenes whose bottom-menu buttons have been hidden. It is null until Awake runs.
	/// </summary>
	public static List<ENUM_SCENE>	CloseSceneEntryList	= null;

	#endregion
	#region Manual Setting

	public const int				MAX_MANUAL_HEIGHT	= 1136;
	public const int				MAX_MANUAL_WIDTH	= 768;

	public const int				MIN_MANUAL_HEIGHT	= 960;
	public const int				MIN_MANUAL_WIDTH	= 640;

	/// <summary>
	/// Written by CaculateResolution. Both stay 0 until it runs, so until then the position helpers
	/// return zeros.
	/// </summary>
	public static float				AdjustManualHeight;
	public static float				AdjustManualWidth;

	#endregion
	#region UI List
	
	// 在這裡加入新的 UI 參考
	private static bool				IsCreate;
	/// <summary>
	/// Indexed by the ENUM_UI value cast to int, so every tag used must map to 0 through 7. An
	/// unregistered slot is null.
	/// </summary>
	private static BaseUI[]			m_UIList = new BaseUI[8];
	
	#endregion
	
	
	#region UI Property

	public static bool IsVisible( ENUM_UI eTag ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null )
			return false;

		return m_UIList[ TagIndex ].Visible;
	}

	#endregion
	#region UI General Interface

	void Awake() {
		// 同步 UIMgr 生命週期和 DB 管理員一致
		// 利用 IsCreate 來保證唯一實体性
		if( IsCreate == true ) {
			// A second instance destroys its whole GameObject, so the static references keep
			// pointing at the first instance's objects.
			Destroy( gameObject );
			return;
		}
		IsCreate = true;

		DontDestroyOnLoad( transform.gameObject );
		SceneMgr.SetChangeSceneCallback( new ChangeSceneCallback( OnChangeScene ) );
		// BottomMenu and LoadingPage must exist when this runs because their lookups are not
		// null-checked. DebugObj is optional.
		BottomMenuUI	= GameObject.Find( "BottomMenu" ).GetComponent< BottomMenu >();
		if( GameObject.Find( "DebugObj" ) != null ) {
			DebugPanelUI	= GameObject.Find( "DebugObj" ).GetComponent< DebugPanel >();
		}

		LoadingPage			= GameObject.Find( "LoadingPage" );
		LoadingPageMsg		= LoadingPage.transform.Find( "Label_LoadMsg" ).GetComponent< UILabel >();
		LoadingPageProgress = LoadingPage.transform.Find( "Label_LoadProgress" ).GetComponent< UILabel >();
		LoadingPageMsg.text = string.Empty;
		LoadingPageProgress.text = string.Empty;
		CloseSceneEntryList	= new List<ENUM_SCENE>();
	}
	void Start() {
		// 調整必須在場景存在後才能調整
		AdjustPersistUIResolution();

		// 場景隱藏功能列
		BottomMenuUI.ResetUI();
		if( DebugPanelUI != null ) {
			DebugPanelUI.ResetUI();
		}

		// 試試看強制 60 fps
		Application.targetFrameRate = 60;
	}
	void Update() {
		// The cast truncates, so 0.456 shows as 45%. A progress of 0 leaves the text blank.
		if( LoadingPage.activeSelf == true && fLoadingProgress > 0 ) {
			int iPercentage = (int)( fLoadingProgress * 100 );
			LoadingPageProgress.text = iPercentage + "%";
		}
	}

	/// <summary>
	/// Registered in Awake as the scene-change callback. It hides the menubar for three target
	/// scenes. For SelectSong it then leaves the bottom menu as it is. It hides the bottom menu for
	/// Login, Central and DianDian and shows it for any other scene.
	/// </summary>
	void OnChangeScene( ENUM_SCENE eSourceScene, ENUM_SCENE eTargetScene ) {
		// get rid of menubar
		switch (eTargetScene) {
		case ENUM_SCENE.DianDian:
		case ENUM_SCENE.SelectSong:
		case ENUM_SCENE.AttandanceBook:
			Muse.hideMenubar ();
			break;
		default:
			Muse.showMenubar ();
			break;
		}
		// get rid of top
		if (eTargetScene == ENUM_SCENE.SelectSong)
			return;
		if( eTargetScene != ENUM_SCENE.Login 
		&& eTargetScene != ENUM_SCENE.Central
		&& eTargetScene != ENUM_SCENE.DianDian ) {
			BottomMenuUI.ShowUI();
		}
		else {
			BottomMenuUI.HideUI();
		}
	}

	#endregion
	#region UI Resolution Funciton

	/// <summary>
	///		自動調整 PersistUI 到適當大小。
	///		場景內必須有一個 UI Root 的架構。
	/// </summary>
	void AdjustPersistUIResolution() {
		GameObject PersistRoot	= GameObject.Find( "PersistRoot" );
		GameObject UIRoot		= GameObject.Find( "UI Root (2D)" );
		if( UIRoot == null || PersistRoot == null ) {
			return;
		}

		// PersistRoot copies the scene root's scale, and both roots receive the same manual and
		// maximum height, so persistent and scene UI share one layout size.
		PersistRoot.transform.localScale	= UIRoot.transform.localScale;
		global::UIRoot 	PersistUI					= UIRoot.GetComponent< global::UIRoot >();
		global::UIRoot 	PersistUIRoot				= PersistRoot.GetComponent< global::UIRoot >();

		CaculateResolution();
		PersistUI.manualHeight				= (int)AdjustManualHeight;
		PersistUIRoot.manualHeight	= (int)AdjustManualHeight;

		PersistUI.maximumHeight				= MAX_MANUAL_HEIGHT;
		PersistUIRoot.maximumHeight	= MAX_MANUAL_HEIGHT;
	}
	public static void AdjustResolution() {
		GameObject FindRoot		= GameObject.Find( "UI Root (2D)" );
		if( FindRoot == null ) {
			return;
		}

		UIRoot 	FindUIRoot		= FindRoot.GetComponent< UIRoot >();
		CaculateResolution();

		FindUIRoot.manualHeight		= (int)AdjustManualHeight;
		FindUIRoot.maximumHeight	= MAX_MANUAL_HEIGHT;
	}
	public static void AdjustResolution(GameObject obj) {
		GameObject FindRoot		= obj;
		if( FindRoot == null ) {
			return;
		}

		UIRoot 	FindUIRoot		= FindRoot.GetComponent< UIRoot >();
		CaculateResolution();

		FindUIRoot.manualHeight		= (int)AdjustManualHeight;
		FindUIRoot.maximumHeight	= MAX_MANUAL_HEIGHT;
	}
	private static void CaculateResolution() {
		// Uses the height-to-width ratio. Screens wider than the standard ratio are capped at
		// MAX_MANUAL_WIDTH, and taller ones at MAX_MANUAL_HEIGHT, with the ratio kept in both
		// cases.
		float	fResolutionRate		= ( float )Screen.height / Screen.width;
		float	fStandardRate		= 1.4791666f;
			
		AdjustManualHeight			= Screen.height;
		AdjustManualWidth			= Screen.width;
		
		// Example: 1536x2048 has a ratio of 1.333, and 1536 exceeds 768, giving 768 x 1024. By
		// contrast, 1080x1920 has a ratio of 1.778, and 1920 exceeds 1136, giving 1136 high by
		// about 639 wide.
		if( fResolutionRate < fStandardRate ) {
			if( Screen.width > MAX_MANUAL_WIDTH ) {
				AdjustManualWidth	= MAX_MANUAL_WIDTH;
				AdjustManualHeight	= MAX_MANUAL_WIDTH * fResolutionRate;
			}
		}
		else {
			if( Screen.height > MAX_MANUAL_HEIGHT ) {
				AdjustManualHeight	= MAX_MANUAL_HEIGHT;
				AdjustManualWidth	= MAX_MANUAL_HEIGHT / fResolutionRate;
			}
		}
					
		// Compares the real screen width and overrides both earlier branches. For example, 480x800
		// keeps 800 high above but then becomes 640 wide and about 1066.7 high, which is stored as
		// manualHeight 1066.
		if( Screen.width < MIN_MANUAL_WIDTH ) {
			AdjustManualWidth		= MIN_MANUAL_WIDTH;
			AdjustManualHeight		= MIN_MANUAL_WIDTH * fResolutionRate;
		}
		
		StaticMethods.DebugLog( "Screen height:" + Screen.height + ", AdjustManualHeight:" + AdjustManualHeight );
		StaticMethods.DebugLog( "Screen width:" + Screen.width + ", AdjustManualWidth:" + AdjustManualWidth );
	}
	public static float GetHeight() {
		return AdjustManualHeight;
	}
	public static float GetWidth() {
		return AdjustManualWidth;
	}
	
	#endregion
	#region UI Position Function
	
	/// <summary>
	///   取得調整後的輸入位置
	/// </summary>
	/// <returns>
	///   回傳輸入位置 (0~AdjustManualWidth, 0~AdjustManualHeight)
	/// </returns>
	public static Vector2 GetInputPosition() {
		// Scales pixels into the adjusted space. On a 1080-pixel-wide screen adjusted to 639, x =
		// 540 maps to 319.5.
		Vector3	InvalidPos	= Input.mousePosition;
		float	AdjustPosX	= InvalidPos.x / Screen.width * AdjustManualWidth;
		float	AdjustPosY	= InvalidPos.y / Screen.height * AdjustManualHeight;
		return new Vector2( AdjustPosX, AdjustPosY );
	}
	
	/// <summary>
	///   把指定螢幕位置調整為與 GetInputPosition 一樣的規則
	/// </summary>
	/// <returns>
	///   回傳調整後的螢幕位置
	/// </returns>
	/// <param name="Pos">
	///   螢幕位置
	/// </param>
	public static Vector2 GetInputPosition( Vector2 Pos ) {
		float	AdjustPosX	= Pos.x / Screen.width * AdjustManualWidth;
		float	AdjustPosY	= Pos.y / Screen.height * AdjustManualHeight;
		return new Vector2( AdjustPosX, AdjustPosY );
	}
	
	#endregion
	#region Seting Interface
	
	public static void ShowLoadingPage() {
		if( LoadingPage != null ) {
			LoadingPage.SetActive( true );
			// Reset so that Update leaves the percentage blank until a positive progress is set.
			fLoadingProgress	= 0;
			LoadingPageProgress.text = string.Empty;
			// With int bounds the upper limit is excluded, so one of seven string IDs from 1200 to
			// 1206 is chosen.
			int	iRand	= UnityEngine.Random.Range( 0, 7 );
			SetLoadingMsg( CStringMgr.Instance.GetString( (ENUM_STRING)( 1200 + iRand ) ) );	
		}
	}
	
	public static void HideLoadingPage() {
		if( LoadingPage != null ) {
			LoadingPage.SetActive( false );
			LoadingPageMsg.text = string.Empty;
		}
	}

	public static void SetLoadingMsg( string sMsg ) {
		// Ignored while the loading page is hidden, so messages must come after ShowLoadingPage.
		if( LoadingPageMsg != null && LoadingPage.activeSelf == true ) {
			LoadingPageMsg.text = sMsg;
		}
	}

	public static void SetLoadingProgress( float fProgress ) {
		// Only the upper end is clamped: 1.3 becomes 1, while values at or below 0 are stored but
		// not displayed.
		if( fProgress < 1.0f ) {
			fLoadingProgress	= fProgress;
		}
		else {
			fLoadingProgress	= 1.0f;
		}
	}
	
	public static void SetLog( string sLog ) {
		if( DebugPanelUI != null ) {
			DebugPanelUI.SetLog( sLog );
		}
	}
	
	public static void CloseSceneEntry( ENUM_SCENE eTargetScene ) {
		// Repeated calls for the same scene are ignored, so each button is hidden once.
		if (CloseSceneEntryList.Contains(eTargetScene))
			return;
		CloseSceneEntryList.Add (eTargetScene);
		BottomMenuUI.HideSceneBtn( eTargetScene );
	}

	#endregion
	#region UI Operation

	public static void Register( ENUM_UI eTag, BaseUI oUI ) {
		int	TagIndex	= (int)eTag;
		// Replacing an occupied slot logs an error but still overwrites it. Passing null clears a
		// slot without logging.
		if( oUI != null && m_UIList[ TagIndex ] != null ) {
			Debug.LogError( string.Format( "Re Register {0} when UIMgr Register", eTag ) );
		}
		m_UIList[ TagIndex ] = oUI;
	}
	
	public static BaseUI GetUI( ENUM_UI eTag ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null )
			return null;
	
		return m_UIList[ TagIndex ];
	}

	/// <summary>
	/// Returns false without touching the panel if its slot is empty or it is already visible.
	/// Close and the Refresh overloads return false if the slot is empty or the panel is hidden.
	/// </summary>
	public static bool Open( ENUM_UI eTag ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null || m_UIList[ TagIndex ].Visible == true )
			return false;

		m_UIList[ TagIndex ].Open();
		return true;
	}

	public static bool Open( ENUM_UI eTag, params object[] objList ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null || m_UIList[ TagIndex ].Visible == true )
			return false;
		
		m_UIList[ TagIndex ].Open( objList );
		return true;
	}
	
	public static bool Close( ENUM_UI eTag ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null || m_UIList[ TagIndex ].Visible == false )
			return false;
		
		m_UIList[ TagIndex ].Close();
		return true;	
	}
	
	public static bool Refresh( ENUM_UI eTag ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null || m_UIList[ TagIndex ].Visible == false )
			return false;
		
		m_UIList[ TagIndex ].Refresh();
		return true;
	}
	
	public static bool Refresh( ENUM_UI eTag, ENUM_UI_UPDATE eType, params object[] objList ) {
		int	TagIndex	= (int)eTag;
		if( m_UIList[ TagIndex ] == null || m_UIList[ TagIndex ].Visible == false )
			return false;
		
		m_UIList[ TagIndex ].Refresh( eType, objList );
		return true;
	}
	
	#endregion
}
