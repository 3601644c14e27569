/// <summary>
/// The page the news board and the attendance book show, counted from 1; their pagers share it.
/// </summary>
public static class ChangePage
{
    public static int CurrentPage = 1;
}
