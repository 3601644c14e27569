/// <summary>
/// A TweenNumber_SP for a percentage: the count is shown with a "%" after it.
/// </summary>
public class TweenNumber2_SP : TweenNumber_SP
{
    protected override string Format(int iValue)
    {
        return iValue.ToString() + "%";
    }
}
