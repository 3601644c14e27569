/// <summary>
/// Sends the rhythm game's score requests to the game server and reads its replies into the music
/// managers. The requests with no data or one song ID use C_REQUEST_DATA and C_UINT_DATA; the
/// other messages are built from the CStructBase layouts nested below, which a server can use to
/// write and read the same bytes. Numbers are in the machine's byte order (little-endian), with no
/// padding. A list is a count followed by that many records.
///
///   C2G 136 MOBILE_UPLOAD_SCORE_REQ   CMD_SCORE_DATA: a play's song, level, score and stars.
///   G2C 138 MOBILE_UPLOAD_SCORE_ACK   CMD_SCORE_DATA: the player's best score and stars on that
///                                     song and level once the play is stored.
///   C2G 137 MOBILE_GET_MY_STAR_REQ    C_REQUEST_DATA.
///   G2C 139 MOBILE_GET_MY_STAR_ACK    CMD_LIST_COUNT, then that many CMD_SCORE_DATA: the player's
///                                     best score and stars for each song and level played.
///   C2G 138 MOBILE_GET_ALL_SCORE_RED  C_UINT_DATA: field 0 is the song ID.
///   G2C 140 MOBILE_GET_ALL_SCORE_ACK  CMD_SONG_SCORE_HEAD (song ID, count), then that many
///                                     CMD_SONG_SCORE_ITEM: the best score of the player and each
///                                     friend on that song (and its level), best first.
///   C2G 139 MOBILE_GET_ALL_STAR_RED   C_REQUEST_DATA.
///   G2C 141 MOBILE_GET_ALL_STAR_ACK   CMD_LIST_COUNT, then that many CMD_STAR_ITEM: the stars of
///                                     the player and each friend over all songs, most first.
/// </summary>
public class CMDPacketMgr
{
    #region Layout

    /// <summary>
    /// 10 bytes: uint SONG_ID, byte LEVEL (ENUM_LEVEL), uint SCORE, byte STAR.
    /// </summary>
    public class CMD_SCORE_DATA : CStructBase
    {
        public enum EVALUE
        {
            SONG_ID = 0,
            LEVEL = 1,
            SCORE = 2,
            STAR = 3,
        }

        public CMD_SCORE_DATA()
        {
            Var((ushort)EVALUE.SONG_ID, new UIntBytes());
            Var((ushort)EVALUE.LEVEL, new ByteBytes());
            Var((ushort)EVALUE.SCORE, new UIntBytes());
            Var((ushort)EVALUE.STAR, new ByteBytes());
        }
    }

    /// <summary>
    /// 2 bytes: ushort COUNT.
    /// </summary>
    public class CMD_LIST_COUNT : CStructBase
    {
        public enum EVALUE
        {
            COUNT = 0,
        }

        public CMD_LIST_COUNT()
        {
            Var((ushort)EVALUE.COUNT, new UShortBytes());
        }
    }

    /// <summary>
    /// 6 bytes: uint SONG_ID, ushort COUNT.
    /// </summary>
    public class CMD_SONG_SCORE_HEAD : CStructBase
    {
        public enum EVALUE
        {
            SONG_ID = 0,
            COUNT = 1,
        }

        public CMD_SONG_SCORE_HEAD()
        {
            Var((ushort)EVALUE.SONG_ID, new UIntBytes());
            Var((ushort)EVALUE.COUNT, new UShortBytes());
        }
    }

    /// <summary>
    /// 9 bytes: uint MEMBER_ID, uint SCORE, byte LEVEL (ENUM_LEVEL).
    /// </summary>
    public class CMD_SONG_SCORE_ITEM : CStructBase
    {
        public enum EVALUE
        {
            MEMBER_ID = 0,
            SCORE = 1,
            LEVEL = 2,
        }

        public CMD_SONG_SCORE_ITEM()
        {
            Var((ushort)EVALUE.MEMBER_ID, new UIntBytes());
            Var((ushort)EVALUE.SCORE, new UIntBytes());
            Var((ushort)EVALUE.LEVEL, new ByteBytes());
        }
    }

    /// <summary>
    /// 6 bytes: uint MEMBER_ID, ushort STAR_NUMBER.
    /// </summary>
    public class CMD_STAR_ITEM : CStructBase
    {
        public enum EVALUE
        {
            MEMBER_ID = 0,
            STAR_NUMBER = 1,
        }

        public CMD_STAR_ITEM()
        {
            Var((ushort)EVALUE.MEMBER_ID, new UIntBytes());
            Var((ushort)EVALUE.STAR_NUMBER, new UShortBytes());
        }
    }

    #endregion

    private static CMDPacketMgr _Instance = null;

    private CMDPacketMgr()
    {
    }

    public static CMDPacketMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CMDPacketMgr();
            }
            return _Instance;
        }
    }

    #region Send

    /// <summary>
    /// Asks for the player's stars on every song (reply SC_GetMyStar).
    /// </summary>
    public void CS_GetStarData()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (byte)NSNetwork.C2G.MOBILE_GET_MY_STAR_REQ, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    /// <summary>
    /// Stores a play on the server (reply SC_UploadScore).
    /// </summary>
    public void CS_UploadScore(CMusicScoreData oData)
    {
        C_STRUCT cData_ = new C_STRUCT(new CMD_SCORE_DATA());
        cData_.SetValue((ushort)CMD_SCORE_DATA.EVALUE.SONG_ID, oData.ID);
        cData_.SetValue((ushort)CMD_SCORE_DATA.EVALUE.LEVEL, (byte)oData.Level);
        cData_.SetValue((ushort)CMD_SCORE_DATA.EVALUE.SCORE, oData.Score);
        cData_.SetValue((ushort)CMD_SCORE_DATA.EVALUE.STAR, oData.Star);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (byte)NSNetwork.C2G.MOBILE_UPLOAD_SCORE_REQ, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    /// <summary>
    /// Asks for a song's score ranking (reply SC_GetSongScore).
    /// </summary>
    public void CS_GetSongScore(uint uiSongID)
    {
        C_STRUCT cData_ = new C_STRUCT(new C_UINT_DATA());
        cData_.SetValue((ushort)0, uiSongID);
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (byte)NSNetwork.C2G.MOBILE_GET_ALL_SCORE_RED, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    /// <summary>
    /// Asks for the star ranking (reply SC_GetAllStar).
    /// </summary>
    public void CS_GetAllStar()
    {
        C_STRUCT cData_ = new C_STRUCT(new C_REQUEST_DATA());
        ConnectInterface.Instance.SendData(SERVER_TYPE.SOCIAL, (byte)NSNetwork.C2G.MOBILE_GET_ALL_STAR_RED, cData_.Struct2Byte(), (ushort)cData_.GetSize());
    }

    #endregion

    #region Receive

    public void SC_UploadScore(byte[] content, int beginIdx)
    {
        C_STRUCT cData_ = new C_STRUCT(new CMD_SCORE_DATA(), content, beginIdx);
        uint uiSongID = OnGetScoreData(cData_);

        // The song's ranking and the star ranking have changed on the server.
        MD.RecordDataMgr.ClearRecord(uiSongID);
    }

    public void SC_GetMyStar(byte[] content, int beginIdx)
    {
        int iRecordSize = new CMD_SCORE_DATA().GetSize();
        int iCount = ReadCount(content, beginIdx);
        int iPos = beginIdx + new CMD_LIST_COUNT().GetSize();

        for (int i = 0; i < iCount; ++i)
        {
            OnGetScoreData(new C_STRUCT(new CMD_SCORE_DATA(), content, iPos));
            iPos += iRecordSize;
        }
    }

    public void SC_GetSongScore(byte[] content, int beginIdx)
    {
        C_STRUCT cHead_ = new C_STRUCT(new CMD_SONG_SCORE_HEAD(), content, beginIdx);
        uint uiSongID = (uint)cHead_.GetValue((ushort)CMD_SONG_SCORE_HEAD.EVALUE.SONG_ID);
        int iCount = (ushort)cHead_.GetValue((ushort)CMD_SONG_SCORE_HEAD.EVALUE.COUNT);

        int iItemSize = new CMD_SONG_SCORE_ITEM().GetSize();
        int iPos = beginIdx + new CMD_SONG_SCORE_HEAD().GetSize();

        ScoreDataItem[] aoData = new ScoreDataItem[iCount];
        for (int i = 0; i < iCount; ++i)
        {
            C_STRUCT cData_ = new C_STRUCT(new CMD_SONG_SCORE_ITEM(), content, iPos);
            iPos += iItemSize;

            aoData[i] = new ScoreDataItem();
            aoData[i].MemberID = (uint)cData_.GetValue((ushort)CMD_SONG_SCORE_ITEM.EVALUE.MEMBER_ID);
            aoData[i].Score = (uint)cData_.GetValue((ushort)CMD_SONG_SCORE_ITEM.EVALUE.SCORE);
            aoData[i].Level = (ENUM_LEVEL)(byte)cData_.GetValue((ushort)CMD_SONG_SCORE_ITEM.EVALUE.LEVEL);
        }

        MD.RecordDataMgr.SetTopRecordContent(uiSongID, aoData);
    }

    public void SC_GetAllStar(byte[] content, int beginIdx)
    {
        int iItemSize = new CMD_STAR_ITEM().GetSize();
        int iCount = ReadCount(content, beginIdx);
        int iPos = beginIdx + new CMD_LIST_COUNT().GetSize();

        StarDataItem[] aoData = new StarDataItem[iCount];
        for (int i = 0; i < iCount; ++i)
        {
            C_STRUCT cData_ = new C_STRUCT(new CMD_STAR_ITEM(), content, iPos);
            iPos += iItemSize;

            aoData[i] = new StarDataItem();
            aoData[i].MemberID = (uint)cData_.GetValue((ushort)CMD_STAR_ITEM.EVALUE.MEMBER_ID);
            aoData[i].StarNumber = (ushort)cData_.GetValue((ushort)CMD_STAR_ITEM.EVALUE.STAR_NUMBER);
        }

        MD.RecordDataMgr.SetStarRecordContent(aoData);
    }

    /// <summary>
    /// Takes a best score and stars of the player's into the song's data. Returns the song ID.
    /// </summary>
    private uint OnGetScoreData(C_STRUCT cData_)
    {
        uint uiSongID = (uint)cData_.GetValue((ushort)CMD_SCORE_DATA.EVALUE.SONG_ID);
        ENUM_LEVEL eLevel = (ENUM_LEVEL)(byte)cData_.GetValue((ushort)CMD_SCORE_DATA.EVALUE.LEVEL);
        uint uiScore = (uint)cData_.GetValue((ushort)CMD_SCORE_DATA.EVALUE.SCORE);
        byte yStar = (byte)cData_.GetValue((ushort)CMD_SCORE_DATA.EVALUE.STAR);

        MD.SelectMusicMgr.SetBestScore(uiSongID, eLevel, uiScore);

        // SetStar(easy, hard) only raises the stars, so the other level keeps its own.
        CMusicData oMusic = MD.MusicDataMgr.GetMusicDataByID(uiSongID);
        if (oMusic != null)
        {
            oMusic.SetStar(eLevel == ENUM_LEVEL.EASY ? yStar : (byte)0, eLevel == ENUM_LEVEL.HARD ? yStar : (byte)0);
        }
        return uiSongID;
    }

    /// <summary>
    /// The count of a CMD_LIST_COUNT.
    /// </summary>
    private static int ReadCount(byte[] content, int beginIdx)
    {
        C_STRUCT cCount_ = new C_STRUCT(new CMD_LIST_COUNT(), content, beginIdx);
        return (ushort)cCount_.GetValue((ushort)CMD_LIST_COUNT.EVALUE.COUNT);
    }

    #endregion
}
