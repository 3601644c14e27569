/// <summary>
/// Groups a byte index and prize type, a ushort amount, a float timer and four flags.
/// </summary>
public struct AQUA_MONSTER_FEEDBACK
{
    private byte ucIndex;
    private byte ucPrizeType;
    private ushort usAmount;
    private float fTimer;
    private bool bIsGet;
    private bool bIsFlyOut;
    private char cDeviation;
    private bool bIsDropSoundPlay;
}
