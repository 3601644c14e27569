/// <summary>
/// One row of the star ranking: a player (the local one or a friend) and the stars earned over all
/// songs. A class, for the same reason as ScoreDataItem.
/// </summary>
public class StarDataItem
{
    public uint MemberID;
    public ushort StarNumber;
}
