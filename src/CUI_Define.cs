/// <summary>
/// ENUM_UI gives each UI panel an integer code, with None at -1, so a default (zero) field means
/// SongList rather than None. ENUM_UI_UPDATE holds the update codes, grouped under a per-panel
/// prefix.
/// </summary>
public enum ENUM_UI
{
    None = -1,
    SongList = 0,
    Album = 1,
    Record = 2,
    Result = 3,
    AddFriend = 4,
    Whisper = 5,
    Member = 6,
    RecFriend = 7,
}

public enum ENUM_UI_UPDATE
{
    /// <summary>
    /// Only None has an explicit value and every later member counts up from it, so Album_Move is 2
    /// and inserting a member renumbers all that follow.
    /// </summary>
    None = 0,

    // Album
    Album_ChangeIndex,
    Album_Move,
    Album_Click,

    // Select Music
    SongList_ChangeIndex,
    SongList_ChangeStar,
    SongList_ChangeLevel,

    // Record
    Record_ChangeType,
    Record_GetStarData,
    Record_GetTopData,
    Record_SetSongIndex,

    //AddFriend
    AddFriend_Result,

    // Whisper
    Whisper_AddUserContent,
    Whisper_AddFriendContent,
    Whisper_RePosition,
    Whisper_ClearData,
    Whisper_ChangeState,
    Whisper_AddEmote,
    Whisper_ChangeHeight,
    Whisper_LostKBFocus,

    //MemberUI
    Member_SetName,
    Member_SetMoodMsg,
    Member_SetServerName,
    Member_SetMsgNotify,
    Member_Reposition,
    Member_ReBuild,
    Member_UpdateNumber,
    Member_ChangeMode,

    //Rec_Friend
    RecFriend_AddFriend,

}
