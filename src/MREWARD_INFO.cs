/// <summary>
/// Plain record of two byte codes and two int fields describing one reward.
/// </summary>
public struct MREWARD_INFO
{
    public byte ucRewardType;
    public int iRewardArg;
    public int iNum;
    public byte ucGetSex;
};
