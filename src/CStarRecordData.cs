/// <summary>
/// 存放星星排行榜資訊
/// </summary>
public class CStarRecordData  
{
    public readonly float Time;
    public StarDataItem[] DataList;

    public CStarRecordData(float fTime, ref StarDataItem[] aoData)
    {
        Time = fTime;
        // Keeps the caller's array itself, so later changes to it show through DataList.
        DataList = aoData;
    }
};
