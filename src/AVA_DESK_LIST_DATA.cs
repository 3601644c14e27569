/// <summary>
/// Carries three 64-bit identifiers, two byte counts and a short level.
/// </summary>
public struct AVA_DESK_LIST_DATA
{
    public long i64RoomID;
    public long i64MasterDBIdx;
    public long i64FbIdx;
    public byte ucBoyNum;
    public byte ucGirlNum;
    public short sLevel;
}
