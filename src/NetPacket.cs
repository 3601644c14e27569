/*
 * Decodes replies from the social server for the aquarium, the attendance book, rewards and the LC
 * code. Each Analyze method reads numbered fields from a C_STRUCT with GetValue and casts each one
 * to its expected type; array fields are read element by element through a second index. Some
 * methods fill a list or ref struct supplied by the caller and return. Others build the value
 * locally and pass it straight to AquariumMgr_, RewardMgr, AttandanceUIMgr, UIMgr or GameObj. The
 * object is reached through a shared Instance created on first use, and the matching send methods
 * sit in the other part of this partial class.
 */
using System.Collections.Generic;
using UnityEngine;
using static Libs;

public partial class NetPacket
{
    public NetPacket()
    {
    }

    //單例
    private static NetPacket _Instance = null;
    //屬性
    public static NetPacket Instance
    {
        get
        {
            // The instance is created on the first read of Instance, and every later read returns
            // that same object.
            if (_Instance == null)
            {
                _Instance = new NetPacket();
                if (_Instance == null)
                {
                    StaticMethods.EditorERROR("NetPacket _Instance = new NetPacket()error!!!!!");
                }
            }
            return _Instance;
        }
    }

    public void Release()
    {
    }
 
    //分析魚缸開啟response
    public void AnalyzeSOCIAL2C_AQUARIUM_OPEN_ACK(C_STRUCT cStruct_, List<tagAQUARIUM_INTERACT_RECORD> oList, ref tagAQUARIUM_HOST_DATA tData_)
    {
        // Field 1 carries the number of interaction records. It is read first because it bounds
        // the loop over array field 12 further down.
        ushort usRecord_Value = (ushort)cStruct_.GetValue((ushort)1);

        //舞台與滿版桌布
        for (ushort i = 0; i < 20; i++)
        {
            // The background always takes exactly 20 slots from array field 2, whatever the record
            // count. The method writes into the atObject array already held by tData_ and does not
            // allocate one, so that array needs at least 20 elements. Because tData_ is passed by
            // ref, the scalar fields set below land in the caller's variable.
            tData_.tBackground.atObject[i] = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)2, i);
        }
        tData_.tBackground.tWallPaper = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)3);

        //魚缸資料
        tData_.iShellMoney = (int)cStruct_.GetValue((ushort)4);
        tData_.uiExperience = (uint)cStruct_.GetValue((ushort)5);
        tData_.uiPopularity = (uint)cStruct_.GetValue((ushort)6);
        tData_.ucLevel = (byte)cStruct_.GetValue((ushort)7);
        tData_.ucMaxCapacity = (byte)cStruct_.GetValue((ushort)8);
        tData_.ucAquariumCapacity = (byte)cStruct_.GetValue((ushort)9);
        tData_.ucStockroomCapacity = (byte)cStruct_.GetValue((ushort)10);
        tData_.ucLight = (byte)cStruct_.GetValue((ushort)11);

        //互動紀錄
        for (ushort i = 0; i < usRecord_Value; i++)
        {
            // Records are appended to oList, which is never cleared here. A caller reusing a list
            // gets the new records after the old ones.
            tagAQUARIUM_INTERACT_RECORD tRecord = (tagAQUARIUM_INTERACT_RECORD)cStruct_.GetValue((ushort)12, i);
            oList.Add(tRecord);
        }
    }

    //參觀自己的魚缸 or 往後停留時間都始通過此函數
    public void AnalyzeSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK(C_STRUCT cStruct_)
    {
        // The fish count arrives as a short and is compared with the ushort loop index as an int.
        // A count of 0 or a negative count therefore reads no fish.
        short fish_amount = (short)cStruct_.GetValue((ushort)1);
        // Background and base fields use the same indices 2 through 11 as the open reply above.
        // Here the result goes into a fresh local object instead of a caller's struct.
        tagAQUARIUM_HOST_DATA BASE = new tagAQUARIUM_HOST_DATA();
        List<tagAQUARIUM_FISH_DATA> fish_data = new List<tagAQUARIUM_FISH_DATA>();
        //魚缸背景物件
        for (ushort i = 0; i < 20; i++)
        {
            BASE.tBackground.atObject[i] = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)2, i);
        }
        //壁紙
        BASE.tBackground.tWallPaper = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)3);

        //魚缸基本資料    
        BASE.iShellMoney = (int)cStruct_.GetValue((ushort)4);
        BASE.uiExperience = (uint)cStruct_.GetValue((ushort)5);
        BASE.uiPopularity = (uint)cStruct_.GetValue((ushort)6);
        BASE.ucLevel = (byte)cStruct_.GetValue((ushort)7);
        BASE.ucMaxCapacity = (byte)cStruct_.GetValue((ushort)8);
        BASE.ucAquariumCapacity = (byte)cStruct_.GetValue((ushort)9);
        BASE.ucStockroomCapacity = (byte)cStruct_.GetValue((ushort)10);
        BASE.ucLight = (byte)cStruct_.GetValue((ushort)11);

        //魚缸的魚資料
        for (ushort i = 0; i < fish_amount; i++)
        {
            // In this reply the fish array sits at field 15, so fields 12 to 14 are not read at
            // all.
            tagAQUARIUM_FISH_DATA temp = (tagAQUARIUM_FISH_DATA)cStruct_.GetValue((ushort)15, i);
            fish_data.Add(temp);
        }

        StaticMethods.DebugLog("SOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK");
        //將資料塞給AquariumMgr
        AquariumMgr_.SetAquarium(BASE);
        AquariumMgr_.SetAquaAllFish(fish_data);
        AquariumMgr_.SetReady();
    }

    //參觀別人的魚缸
    public void AnalyzeSOCIAL2C_AQUARIUM_VISITOR_FISH_DATA_ACK(C_STRUCT cStruct_, List<tagAQUARIUM_SIMPLE_FISH> oList, ref tagAQUARIUM_VISITOR_COPY tData_)
    {
        // Visitor layout: fields 2 and 3 are the same background and wallpaper as the host reply.
        // Fields 4 to 11 carry host ID, experience, popularity, max capacity, capacity, level,
        // friendship and light, in that order, instead of money and storage. The fish come from
        // field 12 as simple fish records appended to oList.
        short fish_amount = (short)cStruct_.GetValue((ushort)1);

        //魚缸背景物件
        for (ushort i = 0; i < 20; i++)
        {
            tData_.tBackground.atObject[i] = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)2, i);
        }
        //壁紙
        tData_.tBackground.tWallPaper = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)3);

        //魚缸基本資料
        tData_.uiHostID = (uint)cStruct_.GetValue((ushort)4);
        tData_.uiExperience = (uint)cStruct_.GetValue((ushort)5);
        tData_.uiPopularity = (uint)cStruct_.GetValue((ushort)6);
        tData_.ucMaxCapacity = (byte)cStruct_.GetValue((ushort)7);
        tData_.ucCapacity = (byte)cStruct_.GetValue((ushort)8);
        tData_.ucLevel = (byte)cStruct_.GetValue((ushort)9);
        tData_.ucFriendShip = (byte)cStruct_.GetValue((ushort)10);
        tData_.ucLight = (byte)cStruct_.GetValue((ushort)11);

        //魚缸魚資料
        for (ushort i = 0; i < fish_amount; i++)
        {
            tagAQUARIUM_SIMPLE_FISH tSimpleFish = (tagAQUARIUM_SIMPLE_FISH)cStruct_.GetValue((ushort)12, i);
            oList.Add(tSimpleFish);
        }
    }

    /// <summary>
    /// Uses the host base layout shifted down by two, with no count and no fish. For example, light
    /// is field 9 here but field 11 in the host fish data reply. Only the aquarium base is replaced
    /// through SetAquarium.
    /// </summary>
    public void AnalyzeSOCIAL2C_AQUARIUM_REFRESH_BASE_DATA_ACK(C_STRUCT cStruct_)
    {
        tagAQUARIUM_HOST_DATA BASE = new tagAQUARIUM_HOST_DATA();
        //魚缸背景物件
        for (ushort i = 0; i < 20; i++)
        {
            BASE.tBackground.atObject[i] = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)0, i);
        }
        //壁紙
        BASE.tBackground.tWallPaper = (tagAQUARIUM_BACKGROUND_OBJECT)cStruct_.GetValue((ushort)1);

        //魚缸基本資料    
        BASE.iShellMoney = (int)cStruct_.GetValue((ushort)2);
        BASE.uiExperience = (uint)cStruct_.GetValue((ushort)3);
        BASE.uiPopularity = (uint)cStruct_.GetValue((ushort)4);
        BASE.ucLevel = (byte)cStruct_.GetValue((ushort)5);
        BASE.ucMaxCapacity = (byte)cStruct_.GetValue((ushort)6);
        BASE.ucAquariumCapacity = (byte)cStruct_.GetValue((ushort)7);
        BASE.ucStockroomCapacity = (byte)cStruct_.GetValue((ushort)8);
        BASE.ucLight = (byte)cStruct_.GetValue((ushort)9);

        AquariumMgr_.SetAquarium(BASE);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_USER_FODDER_DATA_ACK(C_STRUCT cStruct_)
    {
        tagAQUARIUM_USER_FODDER_DATA tAQUARIUM_USER_FODDER_DATA = new tagAQUARIUM_USER_FODDER_DATA();

        // Exactly three fodder counts are read from array field 0, indices 0 to 2, so usNumber
        // needs room for at least three values.
        for (ushort usIdx = 0; usIdx < 3; usIdx++)
        {
            tAQUARIUM_USER_FODDER_DATA.usNumber[usIdx] = (ushort)cStruct_.GetValue((ushort)0, usIdx);
        }

        AquariumMgr_.SetFeedAmount(tAQUARIUM_USER_FODDER_DATA);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_USER_TREASURE_DATA_ACK(C_STRUCT cStruct_)
    {
        Dictionary<uint, tagAQUARIUM_USER_TREASURE_DATA> dicTreasure = new Dictionary<uint, tagAQUARIUM_USER_TREASURE_DATA>();
        // Field 1 gives the gem count and array field 2 the entries. Zero or a negative count
        // yields an empty dictionary that is still passed on.
        short ushGemAmount = (short)cStruct_.GetValue((ushort)1);

        for (ushort i = 0; i < ushGemAmount; i++)
        {
            tagAQUARIUM_USER_TREASURE_DATA temp = (tagAQUARIUM_USER_TREASURE_DATA)cStruct_.GetValue((ushort)2, i);
            // The dictionary is keyed by uiTreasureID. Dictionary.Add throws on a repeated key, so
            // a reply listing the same ID twice stops before SetUserTreasure is reached.
            dicTreasure.Add(temp.uiTreasureID, temp);
        }
        AquariumMgr_.SetUserTreasure(dicTreasure);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_USER_FUNISH_DATA_ACK(C_STRUCT cStruct_, List<tagAQUARIUM_USER_FUNISH_DATA> oList)
    {
        // Field 1 holds the entry count for array field 2, and each entry is appended to the
        // caller's list.
        short nSrcType = (short)cStruct_.GetValue((ushort)1);

        for (ushort i = 0; i < nSrcType; i++)
        {
            tagAQUARIUM_USER_FUNISH_DATA tData_ = (tagAQUARIUM_USER_FUNISH_DATA)cStruct_.GetValue((ushort)2, i);
            oList.Add(tData_);
        }
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_CLEAR_VISITOR_FISH_STATE_ACK(C_STRUCT cStruct_, uint uiData_)
    {
        uiData_ = (uint)cStruct_.GetValue((ushort)0);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_DELETE_SINGLE_FISH_ACK(C_STRUCT cStruct_, ref uint uiData_)
    {
        // Field 0 is written through the ref parameter, so the caller's variable receives the ID.
        uiData_ = (uint)cStruct_.GetValue((ushort)0);
    }

    /// <summary>
    /// Fields are filled out of index order. Field 0 is the action interval, 1 the cost, 2 the fish
    /// kind, 3 the fish ID, and 16 the last bool.
    /// </summary>
    public void AnalyzeSOCIAL2C_AQUARIUM_REFRESH_SINGLE_FISH_ACK(C_STRUCT cStruct_)
    {
        tagAQUARIUM_FISH_DATA tData_ = new tagAQUARIUM_FISH_DATA();
        tData_.bPosition_bCoinType = (bool)cStruct_.GetValue((ushort)16);
        tData_.ucBreedNumber_ucSaleState = (byte)cStruct_.GetValue((ushort)15);
        tData_.ucDeltaHP = (byte)cStruct_.GetValue((ushort)12);
        tData_.ucFishLevel = (byte)cStruct_.GetValue((ushort)13);
        tData_.ucFishPeriod_ucOnSale = (byte)cStruct_.GetValue((ushort)14);
        tData_.uiActTimeInterval = (uint)cStruct_.GetValue((ushort)0);
        tData_.uiCost = (uint)cStruct_.GetValue((ushort)1);
        tData_.uiFishID = (uint)cStruct_.GetValue((ushort)3);
        tData_.uiFishKind = (uint)cStruct_.GetValue((ushort)2);
        tData_.uiHostTreasure = (uint)cStruct_.GetValue((ushort)4);
        tData_.uiRemnantBreedTime = (uint)cStruct_.GetValue((ushort)6);
        tData_.uiVisitorTreasure = (uint)cStruct_.GetValue((ushort)5);
        tData_.usHostExperience = (ushort)cStruct_.GetValue((ushort)11);
        tData_.usHostShellMoney = (ushort)cStruct_.GetValue((ushort)10);
        tData_.usLastHP = (ushort)cStruct_.GetValue((ushort)8);
        tData_.usMaxHP = (ushort)cStruct_.GetValue((ushort)9);
        tData_.usRemnantGrowTime = (ushort)cStruct_.GetValue((ushort)7);

        // The refreshed record is applied to the fish whose ID came from field 3.
        AquariumMgr_.FishUpDate(tData_.uiFishID, tData_);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ADDITION(C_STRUCT cStruct_, List<tagAQUARIUM_FISH_DATA> oList)
    {
        // This count is cast to ushort rather than short, so no negative value can stop the loop.
        ushort fish_amount = (ushort)cStruct_.GetValue((ushort)1);
        for (ushort i = 0; i < fish_amount; i++)
        {
            tagAQUARIUM_FISH_DATA tData_ = (tagAQUARIUM_FISH_DATA)cStruct_.GetValue((ushort)2, i);
            oList.Add(tData_);
        }

        // The whole oList is handed over, not just the entries added by this call. Any fish the
        // caller already had in the list are set as well.
        AquariumMgr_.SetAquaAllFish(oList);
    }

    //摸大魚取得獎勵
    public void AnalyzeSOCIAL2C_AQUARIUM_PICK_UP_TREASURE_ACK(C_STRUCT cStruct_)
    {
        tagAQUARIUM_PRIZE_DATA _Data = new tagAQUARIUM_PRIZE_DATA();
        _Data.usExperience = (ushort)cStruct_.GetValue((ushort)1);
        // Shell money comes from field 0 and experience from field 1, the reverse of the order of
        // the assignments.
        _Data.usShellMoney = (ushort)cStruct_.GetValue((ushort)0);
        _Data.uiFishID = (uint)cStruct_.GetValue((ushort)2);
        _Data.bIsTreasure = (bool)cStruct_.GetValue((ushort)3);
        Debug.Log("AnalyzeSOCIAL2C_AQUARIUM_PICK_UP_TREASURE_ACK");
        AquariumMgr_.SetPrize(_Data);
    }

    //分析魚缸的魚屬性設定資料
    public void AnalyzeSOCIAL2C_AQUARIUM_FISH_SETTING_DATA_ACK(C_STRUCT cStruct_, List<tagAQUARIUM_FISH_DATA> oList)
    {
        // Only fills the caller's list. Nothing is sent to a manager here.
        ushort usRecord_Value = (ushort)cStruct_.GetValue((ushort)1);

        for (ushort i = 0; i < usRecord_Value; i++)
        {
            tagAQUARIUM_FISH_DATA tFish_Data = (tagAQUARIUM_FISH_DATA)cStruct_.GetValue((ushort)2, i);
            oList.Add(tFish_Data);
        }
    }

    //分析魚缸的魚缸屬性設定資料
    public void AnalyzeSOCIAL2C_AQUARIUM_SINGLE_EXPAND_SETTING_DATA_ACK(C_STRUCT cStruct_)
    {
        // Field 0 is cost, field 1 level and field 2 capacity. The data goes straight to the
        // expand menu, which opens through the CAquariumUIMgr singleton.
        tagAQUARIUM_EXPAND_SETTING_DATA tData_ = new tagAQUARIUM_EXPAND_SETTING_DATA();
        tData_.iCost = (int)cStruct_.GetValue((ushort)0);
        tData_.ucCapacity = (byte)cStruct_.GetValue((ushort)2);
        tData_.ucLevel = (byte)cStruct_.GetValue((ushort)1);
        CAquariumUIMgr.Instance.ExpendMenuUI.ShowUI(tData_);
    }

    //分析魚缸的飼料屬性設定資料
    public void AnalyzeSOCIAL2C_AQUARIUM_FODDER_SETTING_DATA_ACK(C_STRUCT cStruct_)
    {
        short usRecord_Value = (short)cStruct_.GetValue((ushort)1);

        for (ushort i = 0; i < usRecord_Value; i++)
        {
            // Each setting is stored one at a time, keyed by its own uiFodderID, as soon as it is
            // read.
            tagAQUARIUM_FODDER_SETTING_DATA tData_ = (tagAQUARIUM_FODDER_SETTING_DATA)cStruct_.GetValue((ushort)2, i);
            AquariumMgr_.SetFeedData(tData_.uiFodderID, tData_);
        }
    }

    //分析魚缸餵食
    public void AnalyzeSOCIAL2C_AQUARIUM_FEED_ACK(C_STRUCT cStruct_)
    {
        // The payload is not read. The reply itself is the signal to create the feed.
        AquariumMgr_.CreateFeed();
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_LEVEL_UP_ACK(C_STRUCT cStruct_, ref tagAQUARIUM_LEVEL_UP_ACK tData_)
    {
        // Field 0 is the level setting, field 1 the previous level's experience and field 2 the
        // capacity limit. LevelUp is then reached through AquariumMgr.Instance rather than
        // AquariumMgr_.
        tData_.tLevelSetting = (tagAQUARIUM_LEVEL_SETTING_DATA)cStruct_.GetValue((ushort)0);
        tData_.ucCapacityLimit = (byte)cStruct_.GetValue((ushort)2);
        tData_.uiLastLevelExp = (uint)cStruct_.GetValue((ushort)1);
        AquariumMgr.Instance.LevelUp();
    }

    //收到好友的訪問留言
    public void AnalyzeSOCIAL2C_AQUARIUM_GUESTBOOK_ACK(C_STRUCT cStruct_, tagAQUARIUM_GUESTBOOK_ACK tData_)
    {
        // The guestbook always has exactly 10 entries. tData_ is not passed by ref, but the writes
        // go into the elements of its tGuestBookData array, which the caller's copy refers to as
        // well.
        for (ushort i = 0; i < 10; i++)
        {
            tData_.tGuestBookData[i] = (AQUARIUM_GUESTBOOK_BASIC_BYTE)cStruct_.GetValue((ushort)0, i);
        }
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_INTERACT_ACK(C_STRUCT cStruct_, ref tagAQUARIUM_INTERACT_RECORD tData_)
    {
        // Field 0 is the friend ID and field 1 the remaining time.
        tData_.ucRemnantTime = (byte)cStruct_.GetValue((ushort)1);
        tData_.uiFriendID = (uint)cStruct_.GetValue((ushort)0);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_MESSAGE(C_STRUCT cStruct_)
    {
        // Field 0 is a result code. Codes 0, 2, 3 and 4 only log, code 1 may show a message box,
        // and any other value falls through the switch with no effect.
        byte ucError = (byte)cStruct_.GetValue((ushort)0);
        switch (ucError)
        {
            case 0:
                {
                    StaticMethods.DebugLog("魚缸系統-Server回傳 未知錯誤");
                }
                break;
            case 1:
                {
                    StaticMethods.DebugLog("魚缸系統-Server回傳 購買成功");
                    // A new notification is shown when no box is locked, or when the locked box
                    // holds other text. A locked box already showing the buy-success text
                    // suppresses a second copy.
                    if (!CMsgBoxUI.Lock || string.Compare(CMsgBoxUI.CurrentMsgBoxData.Msg, Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_BUY_SUCESS)) != 0)
                    {
                        CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_BUY_SUCESS), MessageBoxType.eNotification, new MessageBoxCallback[] { new MessageBoxCallback(CAquariumUIMgr.Instance.OnMsgBoxClose) });
                    }
                }
                break;
            case 2:
                {
                    StaticMethods.DebugLog("魚缸系統-Server回傳 合成鑽石魚、寶寶汽球成功");
                }
                break;
            case 3:
                {
                    StaticMethods.DebugLog("魚缸系統-Server回傳 合成佈景、裝飾成功");
                }
                break;
            case 4:
                {
                    StaticMethods.DebugLog("魚缸系統-Server回傳 互動好友數已達上限");
                }
                break;
        }
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_STAMP_INFO_ACK(C_STRUCT cStruct_, ref tagAQUARIUM_STAMP_INFO tData_)
    {
        // The three stamp fields are read in index order 0 to 2 into the caller's struct.
        tData_.uiContinuousDay = (uint)cStruct_.GetValue((ushort)0);
        tData_.uiStampNum = (uint)cStruct_.GetValue((ushort)1);
        tData_.uiStampStatus = (uint)cStruct_.GetValue((ushort)2);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_STAMP_GET_REWARD_ACK(C_STRUCT cSturct_, ref tagAQUARIUM_STAMP_GET_REWARD_ACK tData_)
    {
        tData_.uiRewardType = (uint)cSturct_.GetValue((ushort)0);
        tData_.uiRewardVal = (uint)cSturct_.GetValue((ushort)1);
        tData_.uiStampNum = (uint)cSturct_.GetValue((ushort)2);
    }

    /// <summary>
    /// Here the monster index is field 0, the type field 1 and the time field 2.
    /// </summary>
    public void AnalyzeSOCIAL2C_AQUARIUM_MONSTER_TIME_ACK(C_STRUCT cSturct_, ref tagAQUARIUM_MONSTER_DATA_ACK tData_)
    {
        tData_.uiMonsterIdx = (uint)cSturct_.GetValue((ushort)0);
        tData_.uiMonsterTime = (uint)cSturct_.GetValue((ushort)2);
        tData_.uiMonsterType = (uint)cSturct_.GetValue((ushort)1);
    }

    public void AnalyzeSOCIAL2C_AQUARIUM_BEGIN_ATTACK_MONSTER_ACK(C_STRUCT cSturct_, ref tagAQUARIUM_MONSTER_ATTACK_ACK tData_)
    {
        // The attack reply orders fields differently from the time reply: type 0, mode 1, index 2,
        // time 3.
        tData_.uiMonsterIdx = (uint)cSturct_.GetValue((ushort)2);
        tData_.uiMonsterMode = (uint)cSturct_.GetValue((ushort)1);
        tData_.uiMonsterTime = (uint)cSturct_.GetValue((ushort)3);
        tData_.uiMonsterType = (uint)cSturct_.GetValue((ushort)0);
    }
    #region 集活動

    /// <summary>
    /// 集活動回復
    /// </summary>
    /// <param name="cStruct_"></param>
    public void AnalyzeSOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_ACK(C_STRUCT cStruct_)
    {
        Dictionary<uint, tagTokenData> tTokenData = new Dictionary<uint, tagTokenData>();
        // The token count is read as ushort from field 1, and the entries come from array field 2.
        ushort tToken_amount = (ushort)cStruct_.GetValue((ushort)1);

        for (ushort i = 0; i < tToken_amount; i++)
        {
            tagTokenData tData = new tagTokenData();
            tData = (tagTokenData)cStruct_.GetValue((ushort)2, i);
            // Tokens are keyed by EventID through Dictionary.Add, which throws if two tokens share
            // an event ID.
            tTokenData.Add(tData.EventID, tData);
        }
        // The count is passed along with the dictionary even though the dictionary already holds
        // that many entries.
        AttandanceUIMgr.Instance.SetTokenData(tTokenData, tToken_amount);
       
    }


    /// <summary>
    /// //該抽點數獎勵的時候，提醒主畫面的底部有可以抽獎的標示
    /// </summary>
    /// <param name="cStruct_"></param>
    public void AnalyzeSOCIAL2C_MOBILE_ATTENDANCEBOOK_RECEIVE_NOTIFY(C_STRUCT cStruct_)
    {
        // The payload is ignored, and receipt alone shows the stamp marker on the bottom menu.
        UIMgr.BottomMenuUI.ShowStampNotify();
    }
    /// <summary>
    /// 集活動得獎名單
    /// </summary>
    /// <param name="cStruct_"></param>
    public void AnalyzeSOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_ACK(C_STRUCT cStruct_)
    {
    
        // The attendance book button is enabled before any reward record is read, even when the
        // count is zero.
        UIMgr.BottomMenuUI.EnableBtn(ENUM_SCENE.AttandanceBook, true);
        ushort usRankRecord_Value_ = (ushort)cStruct_.GetValue((ushort)1);
        for (ushort i = 0; i < usRankRecord_Value_; i++)
        {
            tagBookClientRewardData tData = new tagBookClientRewardData();
            tData = (tagBookClientRewardData)cStruct_.GetValue((ushort)2, i);
            // Entries go into a shared dictionary that is never cleared here; a RewardID already
            // stored (the data comes again after another login) is replaced.
            RewardMgr.dicBookClientRewardData[tData.RewardID] = tData;
        }
    }
    #endregion

    #region 獎勵
    /// <summary>
    /// //收到後端通知 後端的獎勵有新增--tagRewardData
    /// </summary>
    /// <param name="cStruct_"></param>
    public void AnalyzeSOCIAL2C_MOBILE_REWARD_RECEIVE_NOTIFY(C_STRUCT cStruct_)
    {
        tagRewardData tData = new tagRewardData();
        tData.RewardSerialNo = (uint)cStruct_.GetValue((ushort)0);
        tData.ItemNum = (uint)cStruct_.GetValue((ushort)2);
        tData.ItemName = (string)cStruct_.GetValue((ushort)4);
        tData.EndTime = (string)cStruct_.GetValue((ushort)3);
    }

    /// <summary>
    /// 獎勵泡泡
    /// </summary>
    /// <param name="cStruct_"></param>
    public void AnalyzeSOCIAL2C_MOBILE_REWARD_GET_DATA_ACK(C_STRUCT cStruct_)
    { 
        List<tagRewardData> tRewardList = new List<tagRewardData>();
        // Field 1 is the reward count and array field 2 holds the rewards.
        ushort tList = (ushort)cStruct_.GetValue((ushort)1);


        // The gift box is hidden for a count of 0 and shown for 1 or more. The possibly empty list
        // is still passed to SetRewardList afterwards.
        if (tList < 1)
        {
            RewardMgr.Instance.SetGiftBoxActive(false);
        }
        else
        {
            RewardMgr.Instance.SetGiftBoxActive(true);
        }

        for (ushort i = 0; i < tList; i++)
        {
            tagRewardData tData = new tagRewardData();
            tData = (tagRewardData)cStruct_.GetValue((ushort)2, i);
            tRewardList.Add(tData);
        }

        RewardMgr.Instance.SetRewardList(tRewardList);
    }


    /// <summary>
    /// 領取獎勵
    /// </summary>
    /// <param name="cStruct_"></param>
    public void AnalyzeSOCIAL2C_MOBILE_REWARD_RECEIVE_ACK(C_STRUCT cStruct_)
    {
        tagReceiveResultData tReceiveResultData = new tagReceiveResultData();
        // Field 0 echoes the serial number sent in the receive request, and field 1 is the result
        // code.
        tReceiveResultData.RewardSerialNo = (uint)cStruct_.GetValue((ushort)0);
        tReceiveResultData.ReceiveResultCode = (byte)cStruct_.GetValue((ushort)1);
        int TempNum = RewardMgr.Instance.CountReceiveGift(false);

        // CountReceiveGift(false) runs before this result is applied, so it sees the reward state
        // from before this receipt.
        RewardMgr.Instance.SetRewardReceive(tReceiveResultData);
    }
    #endregion

    #region LC

    public void AnalyzeSOCIAL2C_MOBILE_LCCODE_GENERATE_ACK(C_STRUCT cStruct_)
    {
        // Field 0 is a byte array turned into a string by SAPI.Bytes2String with a length argument
        // of 255, and the result is passed to GameObj for display refresh.
        string LC = SAPI.Bytes2String((byte[])cStruct_.GetValue((ushort)0), 255);
        GameObj.Instance.RefreshLC(LC);
    }
    #endregion

}
