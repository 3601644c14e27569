/*
 * Builds client requests to the social server and sends them. Every method wraps a new request
 * struct in a C_STRUCT, sets numbered fields with SetValue, and hands the bytes from Struct2Byte
 * and the length from GetSize to ConnectInterface.Instance.SendData with SERVER_TYPE.SOCIAL and an
 * S2CSOCIAL code. Requests without a payload send an empty C_REQUEST_DATA. The methods do not wait
 * for a reply; replies are decoded by the Analyze methods of the same partial class. Two methods
 * also clear the aquarium fish list and a SetFishItems counter right after sending.
 */
using UnityEngine;

public partial class NetPacket
{
    #region SOCIAL

    //==============================================魚缸相關封包==============================================
    public void SendC2SOCIAL_AQUARIUM_OPEN_REQ()
    {
        // No fields are set, so the packet carries only the empty request struct and the meaning
        // lies in the eFish_Tank_Info code.
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Info, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //向Server要求帳號魚缸內的魚資料
    public void SendC2SOCIAL_AQUARIUM_FISH_DATA_REQ(uint uiHostID)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_UINT_DATA());
        // The host ID goes into field 0, so the same request serves one's own tank and someone
        // else's.
        cData_.SetValue((ushort)0, uiHostID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Fish_Tank_Data, cData_.Struct2Byte(), (ushort)cData_.GetSize());

        // After the send call, the shared fish list is emptied and the in-tank counter reset to 0.
        Libs.AquariumMgr_.oAQUARIUM_FISH_DATA_List.Clear();
        SetFishItems.iFish_In_Tank_List_Count = 0;
    }

    public void SendC2SOCIAL_AQUARIUM_SELL_FISH_REQ(uint uiFishID)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_UINT_DATA());
        // The fish ID in field 0 is the whole payload, and the sell packet differs from the grow
        // request below only by its code.
        cData_.SetValue((ushort)0, uiFishID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Sell_Fish, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    public void SendC2SOCIAL_AQUARIUM_GROW_UP_REQ(uint uiFishID)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_UINT_DATA());
        cData_.SetValue((ushort)0, uiFishID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Speed_Up_Grow, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //餵別人或自己的魚物品
    public void SendC2SOCIAL_AQUARIUM_EAT_FEED_REQ(tagAQUARIUM_FEED_DATA AQUARIUM_FEED_DATA)
    {
        // The payload puts host ID in field 0, fish kind in 1, fodder kind in 2 and fish ID in 3.
        // The use-feed method below builds the identical payload, and the two differ only in
        // sending eFish_Tank_Feed or eFish_Tank_Feed_Fish.
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_FEED_DATA());
        cData_.SetValue((ushort)3, AQUARIUM_FEED_DATA.uiFishID);
        cData_.SetValue((ushort)1, AQUARIUM_FEED_DATA.uiFishKind);
        cData_.SetValue((ushort)2, AQUARIUM_FEED_DATA.uiFodderKind);
        cData_.SetValue((ushort)0, AQUARIUM_FEED_DATA.uiHostID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Feed, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //餵自己的魚aquarium
    public void SendC2SOCIAL_AQUARIUM_USE_FEED_REQ(tagAQUARIUM_FEED_DATA AQUARIUM_FEED_DATA)
    {
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_FEED_DATA());
        cData_.SetValue((ushort)3, AQUARIUM_FEED_DATA.uiFishID);
        cData_.SetValue((ushort)1, AQUARIUM_FEED_DATA.uiFishKind);
        cData_.SetValue((ushort)2, AQUARIUM_FEED_DATA.uiFodderKind);
        cData_.SetValue((ushort)0, AQUARIUM_FEED_DATA.uiHostID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Feed_Fish, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //一般魚摸魚 或是 訪問別人的魚缸 摸魚包含大魚
    public void SendC2SOCIAL_AQUARIUM_PICK_UP_TREASURE_REQ(tagAQUARIUM_PICK_UP_TREASURE_REQ AQUARIUM_PICK_UP_TREASURE_REQ)
    {
        // Field 0 carries the host ID, 1 the fish kind, 2 the fish ID and 3 the bonus type.
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_PICK_UP_TREASURE_REQ());
        cData_.SetValue((ushort)3, AQUARIUM_PICK_UP_TREASURE_REQ.ucBonusType);
        cData_.SetValue((ushort)2, AQUARIUM_PICK_UP_TREASURE_REQ.uiFishID);
        cData_.SetValue((ushort)1, AQUARIUM_PICK_UP_TREASURE_REQ.uiFishKind);
        cData_.SetValue((ushort)0, AQUARIUM_PICK_UP_TREASURE_REQ.uiHostID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Take, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //請求魚缸的魚屬性設定資料
    public void SendC2SOCIAL_AQUARIUM_FISH_BASE_SETTING_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Init_Fish_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
        // Clears the same shared fish list as the fish data request, but resets
        // iFish_Data_List_Count instead of iFish_In_Tank_List_Count.
        Libs.AquariumMgr_.oAQUARIUM_FISH_DATA_List.Clear();
        SetFishItems.iFish_Data_List_Count = 0;
    }

    //請求魚缸的魚缸屬性設定資料
    public void SendC2SOCIAL_AQUARIUM_SINGLE_LEVEL_SETTING_REQ(byte ucLevel)
    {
        // Sends a one-byte level in field 0. The next method sends a one-byte capacity the same
        // way, but under a different code.
        C_STRUCT cData_ = new C_STRUCT(new C_BYTE_DATA());
        cData_.SetValue((ushort)0, ucLevel);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Init_Expand_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //請求魚缸的魚缸屬性設定資料
    public void SendC2SOCIAL_AQUARIUM_SINGLE_EXPAND_SETTING_REQ(byte ucCapacity_)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_BYTE_DATA());
        cData_.SetValue((ushort)0, ucCapacity_);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Init_Elasition_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //移動魚缸中的魚
    public void SendC2SOCIAL_AQUARIUM_MOVE_FISH_REQ(ref tagAQUARIUM_MOVE AQUARIUM_MOVE)
    {
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_MOVE());
        // The ref parameter is only read. Direction goes into field 1 and fish ID into field 0.
        cData_.SetValue((ushort)1, AQUARIUM_MOVE.bDirection);
        cData_.SetValue((ushort)0, AQUARIUM_MOVE.uiFishID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Move_Fish_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    public void SendC2SOCIAL_AQUARIUM_BUY_REQ(ref tagAQUARIUM_BUY_REQ AQUARIUM_BUY_REQ)
    {
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_BUY_REQ());
        // Type goes into field 1 and item ID into field 0.
        cData_.SetValue((ushort)1, AQUARIUM_BUY_REQ.ucType);
        cData_.SetValue((ushort)0, AQUARIUM_BUY_REQ.uiItemID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Buy_Item_Or_Fish, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //請求魚缸的飼料屬性設定資料
    public void SendC2SOCIAL_AQUARIUM_FODDER_BASE_SETTING_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Init_Fodder_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    public void SendC2SOCIAL_AQUARIUM_USER_FODDER_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Foods_Count_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    //請求魚缸房間狀態
    //魚缸內的境況資料 跟 互動資訊
    public void SendC2SOCIAL_AQUARIUM_GET_ROOM_STATUS_REQ(uint uiHostID)
    {
        // The host ID is carried in the ONLYDBIDX request struct rather than C_UINT_DATA.
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_ONLYDBIDX_DATA());
        cData_.SetValue((ushort)0, uiHostID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Room_Status_Basic_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    //魚缸背景
    public void SendC2SOCIAL_AQUARIUM_SET_BACKGROUND_REQ(ref tagAQUARIUM_BACKGROUND_SETTING AQUARIUM_BACKGROUND_SETTING)
    {
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_BACKGROUND_SETTING());

        for (ushort i = 0; i < 20; i++)
        {
            // Copies exactly 20 slots into array field 0, matching the 20 slots the replies read
            // back. atObject needs at least 20 elements, or indexing throws.
            cData_.SetValue((ushort)0, i, AQUARIUM_BACKGROUND_SETTING.atObject[i]);
        }
        cData_.SetValue((ushort)1, AQUARIUM_BACKGROUND_SETTING.tWallPaper);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Setting_Decoration, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //得到訪問紀錄
    public void SendC2SOCIAL_AQUARIUM_NEEDGUESTBOOK_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Need_Guestbook_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //請求魚缸的合成商品資料
    public void SendC2SOCIAL_AQUARIUM_COMPOSE_SETTING_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Init_Compose_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //請求自己魚缸中的Gem狀態
    public void SendC2SOCIAL_AQUARIUM_USER_TREASURE_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_User_Treasure_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //請求自己魚缸中的裝飾及佈景狀態
    public void SendC2SOCIAL_AQUARIUM_USER_FUNISH_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Funish_Data_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    public void SendC2SOCIAL_AQUARIUM_DELETE_FUNRISH_REQ(uint uiDiscardObjectID)
    {
        // This overload takes a uint object ID and shares its packet code with the int overload
        // below. A call with an int literal such as 1 picks the int overload, while 1u or a uint
        // variable picks this one.
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_ONLYDBIDX_DATA());
        cData_.SetValue((ushort)0, uiDiscardObjectID);

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Delete_Funish_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    public void SendC2SOCIAL_AQUARIUM_SET_LIGHT_REQ(byte ucLight_)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_BYTE_DATA());
        // The light value is sent as a single byte in field 0.
        cData_.SetValue((ushort)0, ucLight_);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Set_Light, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    //刪除裝飾或佈景
    //刪除裝飾或佈景 0:裝飾 1:佈景
    public void SendC2SOCIAL_AQUARIUM_DELETE_FUNRISH_REQ(int iType_)
    {
        // Sends the type as an int in field 0 under the same delete code as the uint overload, so
        // the server tells them apart only by payload struct.
        C_STRUCT cData_ = new C_STRUCT(new C_INT_DATA());
        cData_.SetValue((ushort)0, iType_);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Delete_Funish_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    #region 活動相關
    //SEND 魚缸活動5%
    public void SendC2SOCIAL_AQUARIUM_BEGIN_ATTACK_MONSTER_REQ()
    {
        // Carries no payload. The begin code alone starts the attack.
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Attack_Monster_Begin, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    //SEND 魚缸活動30%
    public void SendC2SOCIAL_AQUARIUM_ATTACK_MONSTER_OVER_REQ(ref tagAQUARIUM_MONSTER_DROP_DATA AQUARIUM_MONSTER_DROP_DATA)
    {
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_MONSTER_DROP_DATA());
        // Field 3 carries the win flag, field 1 the experience count, array field 2 five gem
        // values and field 0 the monster index. uiGem needs at least 5 elements.
        cData_.SetValue((ushort)3, AQUARIUM_MONSTER_DROP_DATA.ucWin);
        cData_.SetValue((ushort)1, AQUARIUM_MONSTER_DROP_DATA.uiExpCount);
        for (ushort i = 0; i < 5; i++)
        {
            cData_.SetValue((ushort)2, i, AQUARIUM_MONSTER_DROP_DATA.uiGem[i]);
        }
        cData_.SetValue((ushort)0, AQUARIUM_MONSTER_DROP_DATA.uiMonsterIdx);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Attack_Monster_Over, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    //SEND 魚缸活動印章
    public void SendC2SOCIAL_AQUARIUM_STAMP_INFO_REQ(ref tagAQUARIUM_MONSTER_DROP_DATA AQUARIUM_MONSTER_DROP_DATA)
    {
        // The drop data parameter is not read, and only an empty request goes out.
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Stamp_Info, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    //SEND 魚缸活動印章獎勵
    public void SendC2SOCIAL_AQUARIUM_STAMP_GET_REWARD_REQ(ref tagAQUARIUM_STAMP_GET_REWARD_REQ AQUARIUM_STAMP_GET_REWARD_REQ)
    {
        C_STRUCT cData_ = new C_STRUCT(new CAQUARIUM_STAMP_GET_REWARD_REQ());
        cData_.SetValue((ushort)0, AQUARIUM_STAMP_GET_REWARD_REQ.uiStampStatus); // 這是判斷1,2,3 大獎的印章
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Stamp_Get_Reward, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    //請求魚現在的狀況
    public void C2SOCIAL_AQUARIUM_REFRESH_REQ(int type /*only for big fish*/)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_INT_DATA());
        // The int type in field 0 is the whole request.
        cData_.SetValue((ushort)0, type);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eFish_Tank_Constant_State_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    #endregion
    #region 集活動

    public void SendC2SOCIAL_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eAttendanceBook_Get_Token_Data, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    public void SendC2SOCIAL_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_REQ(uint uiEventID)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_UINT_DATA());
        // The event ID is sent as a uint in field 0.
        cData_.SetValue((ushort)0, uiEventID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eAttendanceBook_Get_Reward_Data, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    #endregion

    #region 獎勵與禮物
    /// <summary>
    /// 立即的獎勵清單
    /// </summary>
    public void SendC2SOCIAL_MOBILE_REWARD_GET_DATA_REQ()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eMobile_General_Rewardbox_Get_Data, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    /// <summary>
    /// 禮物盒領取獎勵
    /// </summary>
    /// <param name="RewardSerialNo"></param>
    public void SendC2SOCIAL_MOBILE_REWARD_RECEIVE_REQ(uint RewardSerialNo)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_UINT_DATA());
        // Sends the serial number of the reward to claim, which the receive reply echoes back in
        // its field 0.
        cData_.SetValue((ushort)0, RewardSerialNo);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eMobile_General_Rewardbox_Receive, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    #endregion

    public void SendC2SOCIAL_MOBILE_LCCODE_GENERATE_REQ()
    {
        // Sends an empty request, and the generated code comes back in the LC generate reply.
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());

        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (ushort)S2CSOCIAL.eMobile_Lc_Code_Req, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }
    #endregion
}
