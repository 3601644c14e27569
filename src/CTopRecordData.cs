/// <summary>
/// 存放得分排行榜資訊
/// </summary>
public class CTopRecordData  
{
    public readonly float Time;
    public ScoreDataItem[] DataList;
    
    public CTopRecordData(float fTime, ref ScoreDataItem[] aoData)
    {
        Time = fTime;
        // Stores the passed array reference, so the caller's array and DataList are one object.
        DataList = aoData;
    }
};
