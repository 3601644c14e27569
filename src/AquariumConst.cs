using UnityEngine;
using System;

public class AquariumConst
{
	public const uint	AQUA_TEXT_LENGTH					= ((uint)50);

	/// <summary>
	/// 種類數
	/// </summary>
	public const uint AQUA_KINDS							= ((uint)2);
	/// <summary>
	/// 行為數上限
	/// </summary>
	public const uint AQUA_ACTION_MAX						= ((uint)10);
	/// <summary>
	/// 方向數上限
	/// </summary>
	public const uint AQUA_DIREC_MAX						= ((uint)10);
	/// <summary>
	/// 整圓角度
	/// </summary>
	public const short AQUA_CIRCLE_DEGREE					= ((short)360);

	/// <summary>
	/// 260 characters is the Windows path limit.
	/// </summary>
	public const uint MAX_PATH = (((uint)260));

	/// <summary>
	/// 下方不可活動的高
	/// </summary>
	public const uint	AQUA_INVALID_AREA_H					= ((uint)100);
	/// <summary>
	/// 飼料寬高
	/// </summary>
	public const uint	AQUA_ICON_WH						= ((uint)64);
	/// <summary>
	/// 飼料放出位置高度
	/// </summary>
	public const uint	AQUA_FEED_RELEASE_POS_Y				= ((uint)40);
	/// <summary>
	/// 最大同時飼料量
	/// </summary>
	public const uint	AQUA_FEED_MAX						= ((uint)32);
	/// <summary>
	/// 飢餓體力百分比界線
	/// </summary>
	public const float	AQUA_FISH_HP_FULL					= ((float)0.9f);

	/// <summary>
	/// 銀幕對角長
	/// </summary>
	public const uint	AQUA_SCREEN_DIAGONAL				= ((uint)1000);

	/// <summary>
	/// 最多水紋圖量
	/// </summary>
	public const uint	AQUA_RIPPLE_MAX						= ((uint)6);
	/// <summary>
	/// 最大飼料總量
	/// </summary>
	public const uint	AQUA_MAX_FEED_AMOUNT				= ((uint)999);
	/// <summary>
	/// 一次跳訊息後需等待的時間(秒)
	/// </summary>
	public const uint	AQUA_DIALOG_CYCLE					= ((uint)50);
	/// <summary>
	/// 顯示對話時間(秒)
	/// </summary>
	public const uint	AQUA_DIALOG_SHOW_TIME				= ((uint)5);
	/// <summary>
	/// 十進位系統
	/// </summary>
	public const ushort	AQUA_DECIMAL						= ((ushort)10);
	/// <summary>
	/// 六十進位系統
	/// </summary>
	public const ushort	AQUA_SEXAGESIMA						= ((ushort)60);
	/// <summary>
	/// 3位數
	/// </summary>
	public const uint	AQUA_THREE_DIGITS					= ((uint)3);
	/// <summary>
	/// 4位數
	/// </summary>
	public const uint	AQUA_FOUR_DIGITS					= ((uint)4);

	   

	/// <summary>
	/// 背景Image DEPTH
	/// </summary>
	public const float	AQUA_BACKGROUND_IMG_DEPTH			= ((float) (-1));
	/// <summary>
	/// 魚Image DEPTH
	/// </summary>
	public const float	AQUA_FISH_IMG_DEPTH					= ((float) (-10));
	/// <summary>
	/// 飼料Image DEPTH
	/// </summary>
	public const float	AQUA_FEED_IMG_DEPTH					= ((float) (-15));
	/// <summary>
	/// 水紋Image DEPTH
	/// </summary>
	public const float	AQUA_RIPPLE_IMG_DEPTH				= ((float) (-16));
	/// <summary>
	/// 光Image DEPTH
	/// </summary>
	public const float	AQUA_LIGHT_IMG_DEPTH				= ((float) (-20));
	/// <summary>
	/// 光_魚Image DEPTH
	/// </summary>
	public const float	AQUA_LIGHT_FISH_IMG_DEPTH			= ((float) (-30));
	/// <summary>
	/// 獎品Image DEPTH
	/// </summary>
	public const float	AQUA_PRIZE_IMG_DEPTH				= (-49);

	/// <summary>
	/// 功能UI_功能鍵Image DEPTH
	/// </summary>
	public const float	AQUA_UI_FUNCTION_BTN_IMG_DEPTH		= ((float) (-49));

    /// <summary>
    /// 功能UI_組塊Image DEPTH
    /// </summary>
    public const float	AQUA_UI_BACKGROUND_IMG_DEPTH		= ((float) (-60));

	/// <summary>
	/// 一般UI_組塊Image DEPTH
	/// </summary>
	public const float	AQUA_UI_COMPONENT_IMG_DEPTH			= ((float) (-65));
	/// <summary>
	/// 一般UI_標示Image DEPTH
	/// </summary>
	public const float	AQUA_UI_ICON_IMG_DEPTH				= ((float) (-70));
	/// <summary>
	/// 一般UI_按鈕Image DEPTH
	/// </summary>
	public const float	AQUA_UI_BUTTON_IMG_DEPTH			= ((float) (-75));
	/// <summary>
	/// 一般UI_文字Image DEPTH
	/// </summary>
	public const float	AQUA_UI_LABEL_IMG_DEPTH				= ((float) (-80));
	/// <summary>
	/// 一般UI_數字Image DEPTH
	/// </summary>
	public const float	AQUA_UI_NUMBER_IMG_DEPTH			= ((float) (-85));

	/// <summary>
	/// 設定ini裡的 Content-Type
	/// </summary>
	public const string	AQUA_CONTENT						= "AquaContent";
	
	/// <summary>
	/// 名稱定義
	/// </summary>
	public const string AQUA_CSV_BUNDLE_NAME				= "Aqua_Data";
	public const string AQUA_CSV_DATA_NAME					= "AquariumData";
	public const string AQUA_CSV_PIC_NAME					= "AquariumPic";
	
	/// <summary>
	/// 銀幕寬 畫素
	/// </summary>
	public static uint AQUA_SCREEN_PIXELS_W { get { return ((uint) UIMgr.GetWidth()); } }
	
	/// <summary>
	/// 銀幕高 畫素
	/// </summary>
	public static uint AQUA_SCREEN_PIXELS_H { get { return ((uint) UIMgr.GetHeight()); } }
}

/// <summary>
/// 魚行為基本資料
/// </summary>
public class C_AQUA_ACTION_INFO
{
	/// <summary>
	/// ID
	/// </summary>
	public byte	ucActionID;
	/// <summary>
	/// 名稱
	/// </summary>
	public string acActName;
	/// <summary>
	/// 接能做的動作
	/// </summary>
	public byte[] aucNextAct;
	/// <summary>
	/// 接能做的動作機率數
	/// </summary>
	public byte	ucNextChance;
	/// <summary>
	/// 執行時間
	/// </summary>
	public float fActTime;
	/// <summary>
	/// 開始速度
	/// </summary>
	public short sInitialSpeed;
	/// <summary>
	/// 結尾速度
	/// </summary>
	public short sFinalSpeed;
	/// <summary>
	/// 加乘速度
	/// </summary>
	public short sAttenuateSpeed;
	/// <summary>
	/// 動作時是否能轉向
	/// </summary>
	public bool	bChangeDirec;
	/// <summary>
	/// 動作是否會改變目標物
	/// </summary>
	public bool	bChangeTarget;
	/// <summary>
	/// 對話自訂義
	/// </summary>
	public string[] acDialogText;
	/// <summary>
	/// 對話機率 [CE]
	/// </summary>
	public byte	ucDialogChance;
	public C_AQUA_ACTION_INFO()
	{
		// The next-action array is sized by the kind count, not the action limit, so it holds 2
		// entries.
		aucNextAct = new byte[AquariumConst.AQUA_KINDS];
		// Holds 50 dialog strings, reusing the text length as a count.
		acDialogText = new string[AquariumConst.AQUA_TEXT_LENGTH];
	}
};

/// <summary>
/// 魚基本資料
/// </summary>
public class C_AQUA_FISH_INFO
{
	/// <summary>
	/// 圖片編號
	/// </summary>
	public uint	uiKind;
	/// <summary>
	/// AI形式
	/// </summary>
	public eAquaFishAI	ucAI_Mode;
	/// <summary>
	/// 動畫形式
	/// </summary>
	public byte	ucAction_Mode;
	/// <summary>
	/// 翻轉頻率
	/// </summary>
	public float fChangePicHz;
	/// <summary>
	/// 感壓範圍
	/// </summary>
	public ushort usFleeScope;
	/// <summary>
	/// 逃脫位移 工作用
	/// </summary>
	public ushort usFleeDisplacement;
	/// <summary>
	/// 方向角度
	/// </summary>
	public short[] sDirecAngle;
	/// <summary>
	/// 視野
	/// </summary>
	public ushort usVision;
	/// <summary>
	/// 浮力 次數
	/// </summary>
	public float fSwimBladderFM;
	/// <summary>
	/// 浮力 推進量
	/// </summary>
	public short sSwimBladderAM;
	/// <summary>
	/// 碰撞反彈模式
	/// </summary>
	public bool	bReboundMode;
	/// <summary>
	/// 動作
	/// </summary>
	public C_AQUA_ACTION_INFO[]	tActionInfo;

	public C_AQUA_FISH_INFO()
	{
		sDirecAngle = new short[AquariumConst.AQUA_DIREC_MAX];

		tActionInfo = new C_AQUA_ACTION_INFO[AquariumConst.AQUA_ACTION_MAX];
		// Every action slot is filled, so callers can index any of the 10 without a null check.
		for (int i = 0; i < AquariumConst.AQUA_ACTION_MAX; i++)
		{
			tActionInfo[i] = new C_AQUA_ACTION_INFO();
		}
	}
};




/// <summary>
/// Mini Game怪物靜態資料
/// </summary>
public class C_AQUA_MONSTER_INFO
{
	/// <summary>
	/// 名稱
	/// </summary>
	public string acName;
	/// <summary>
	/// 魚種
	/// </summary>
	public uint uiKind;
	/// <summary>
	/// 類別
	/// </summary>
	public byte	ucType;
	/// <summary>
	/// 自動移動速度 (螢幕寬:1000畫素 / sec)
	/// </summary>
	public float fSpeed;
	/// <summary>
	/// 加速度
	/// </summary>
	public float fAddSpeed;
	/// <summary>
	/// 最高速度
	/// </summary>
	public float fMaxSpeed;
	/// <summary>
	/// 等候時間
	/// </summary>
	public byte	ucStand;
	/// <summary>
	/// 血量
	/// </summary>
	public int iMaxHP;
	/// <summary>
	/// 出現時間(秒)
	/// </summary>
	public float fAppearTimeSec;
	/// <summary>
	/// 是否攻擊
	/// </summary>
	public bool	bIsAttack;
	/// <summary>
	/// 攻擊後等待時間
	/// </summary>
	public float fWaitAttackTime;
};


/// <summary>
/// Mini Game怪物獎勵
/// </summary>
public class C_AQUA_MONSTER_REWARD_INFO
{
	/// <summary>
	/// 獎勵期間
	/// </summary>
	public byte	ucBonusTimeSec;
	public uint	uiNormalGetCount;
	public uint	uiBonusGetCount;
	/************** 打死怪會掉詛物個 **************/
	public byte[] ucDropFeedbackRate=new byte[5];
	public byte[] ucDropFeedbackCountRate = new byte[5];
	/************** 打地上的飼料有獲得獎勵機率 **************/
	public byte ucGetOwnPrizeRate;
	/************** 自己掉飼料打到自己的有獲得機率 ***********/
	public byte ucGetOtherPrizeRate;
	
	/************** 打地上的飼料獎勵Normal Prize數量 **************/
	public byte ucNormalPrizeMinCount;
	public byte ucNormalPrizeMaxCount;
	/************** 打地上的飼料獎勵Bonus  Prize數量 **************/
	public byte ucBonusPrizeMinCount;
	public byte ucBonusPrizeMaxCount;
	/*****打地上的飼料獎勵Bonus  經驗值 *********************/
	public byte ucBonusExp100;
	public byte ucBonusExp50;
	public byte ucBonusExp25;
	public byte ucBonusExp10;
	public byte ucBonusExp5;
	public byte ucBonusExp1;
	/**********打地上的飼料獎勵normal  經驗值*************************/
	public byte ucNormalExp100;
	public byte ucNormalExp50;
	public byte ucNormalExp25;
	public byte ucNormalExp10;
	public byte ucNormalExp5;
	public byte ucNormalExp1;
};



/// <summary>
/// 怪物攻擊時 所需之圖片
/// </summary>
public class C_AQUA_MONSTER_PIC
{
	public int iPicIndex;
	public string acName;
	public ushort usPicW;
	public ushort usPicH;
};

/// <summary>
/// 圖片資訊
/// </summary>
public class C_AQUA_PIC
{
	/// <summary>
	/// 圖片索引編號
	/// </summary>
	public int iPicIndex;
	/// <summary>
	/// 圖片類別
	/// </summary>
	public byte	ucPicType;
	/// <summary>
	/// 圖片名稱
	/// </summary>
	public string acName;
	/// <summary>
	/// 給美工的說明文字
	/// </summary>
	public string acHint;
	/// <summary>
	/// 檔案寬畫素
	/// </summary>
	public ushort usPicW;
	/// <summary>
	/// 檔案高畫素
	/// </summary>
	public ushort usPicH;
	/// <summary>
	/// 是否正在載入
	/// </summary>
	public bool	bLoadResources;
	/// <summary>
	/// 頂端光束表現
	/// </summary>
	public bool	bBGTopLight;
	/// <summary>
	/// 地板光束表現
	/// </summary>
	public bool	bBGFloorLight;
	/// <summary>
	/// 層迆遞減比率
	/// </summary>
	public float fLayerShrink;
	/// <summary>
	/// 類別屬性
	/// </summary>
	public byte	ucTraits;

	/// <summary>
	/// 魚寬度(可看后實際魚框大小)
	/// </summary>
	private ushort usUnionData1;
	/// <summary>
	/// The fish width and feed radius share one field; writing either changes the other, so a
	/// record is only one of the two.
	/// </summary>
	public ushort usFishW { get { return usUnionData1; } set { usUnionData1 = value; } }
	/// <summary>
	/// 飼料半徑
	/// </summary>
	public ushort usFeedRadius { get { return usUnionData1; } set { usUnionData1 = value; } }

	/// <summary>
	/// 魚長度(可看后實際魚框大小)
	/// </summary>
	private ushort usUnionData2;
	/// <summary>
	/// The fish height and feed fall speed share one field, the same way.
	/// </summary>
	public ushort usFishH { get { return usUnionData2; } set { usUnionData2 = value; } }
	/// <summary>
	/// 飼料落下速度
	/// </summary>
	public ushort  usFeedSpeed { get { return usUnionData2; } set { usUnionData2 = value; } }

	/// <summary>
	/// 產生的寶石之種類
	/// </summary>
	private uint uiUnionData3;
	/// <summary>
	/// The jewel, source fish and background IDs all share one field, so only the one matching the
	/// picture type holds meaning.
	/// </summary>
	public uint uiProduceJewelID { get { return uiUnionData3; } set { uiUnionData3 = value; } }
	/// <summary>
	/// 產生的魚原形
	/// </summary>
	public uint uiSourceFishID { get { return uiUnionData3; } set { uiUnionData3 = value; } }
	/// <summary>
	/// 產生的背景之動體
	/// </summary>
	public uint uiBGDynamicID { get { return uiUnionData3; } set { uiUnionData3 = value; } }
};

/// <summary>
/// 背景動體
/// </summary>
public class C_AQUA_BG_DYNAMIC_INFO
{
	/// <summary>
	/// 索引編號
	/// </summary>
	public int iDynamicIndex;
	/// <summary>
	/// 動體類別
	/// </summary>
	public byte	ucPicType;
	/// <summary>
	/// 動體名稱
	/// </summary>
	public string acName;
	/// <summary>
	/// 檔案寬畫素
	/// </summary>
	public ushort usPicW;
	/// <summary>
	/// 檔案高畫素
	/// </summary>
	public ushort usPicH;
	/// <summary>
	/// 是否正在載入
	/// </summary>
	public bool	bLoadResources;
	/// <summary>
	/// 動體圖片總數
	/// </summary>
	public byte	ucPicNum;
	/// <summary>
	/// 所有圖片換圖週期時間
	/// </summary>
	public float fChangePicTime;

	/// <summary>
	/// 物件層數
	/// </summary>
	public byte	ucLayerNum;
	/// <summary>
	/// 層间距(尺寸百分比)
	/// </summary>
	public float fLayerShrink;
	/// <summary>
	/// 動作類別
	/// </summary>
	public byte	ucMoveType;
	/// <summary>
	/// 物件個數
	/// </summary>
	public byte	ucObjNum;

	/// <summary>
	/// 物件掉落週期
	/// </summary>
	public float fObjCycleTime;
	/// <summary>
	/// 物件參數
	/// </summary>
	public double dLayerWeaken;

	/// <summary>
	/// 物件間隔
	/// </summary>
	public float fObjInterval;

	/// <summary>
	/// 物件擺動週期
	/// </summary>
	public float fObjSwayCycleTime;
	/// <summary>
	/// 物件擺動幅度
	/// </summary>
	public ushort usObjSwayAmplitude;

	/// <summary>
	/// 物件旋轉週期
	/// </summary>
	public float fObjRotationCycleTime;

	/// <summary>
	/// 物件縮放比
	/// </summary>
	public float fObjScaleRatio;
	/// <summary>
	/// 物件縮放週期
	/// </summary>
	public float fObjScaleCycleTime;

	/// <summary>
	/// 最大Alpha倍率
	/// </summary>
	public float fObjAlpha;
	/// <summary>
	/// Alpha更改週期
	/// </summary>
	public float fObjAlphaCycleTime;
};

public class C_AQUA_TEXT
{
	/// <summary>
	/// 訊息字串
	/// </summary>
	public char[] acText;

	public C_AQUA_TEXT()
	{
		// The text buffer is a fixed 50 characters, the same as the text length constant.
		acText = new char[AquariumConst.AQUA_TEXT_LENGTH];
	}
}
