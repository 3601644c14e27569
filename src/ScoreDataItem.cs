/// <summary>
/// One row of a song's score ranking: a player (the local one or a friend), the best score and the
/// level it was made on. A class, so an array of rows passes through UIMgr.Refresh's params
/// object[] as itself.
/// </summary>
public class ScoreDataItem
{
    public uint MemberID;
    public uint Score;
    public ENUM_LEVEL Level;
}
