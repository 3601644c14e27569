/// <summary>
/// The friend groups, each ID once, including group -2 for the lovers. Only the server changes the
/// list.
/// </summary>
public class CGroupMgr : CMemberMgr<CGroupNode>
{
	private static CGroupMgr _Instance = null;
	public static CGroupMgr Instance
	{
		get
		{
			if ( _Instance == null )
				_Instance = new CGroupMgr();
			return _Instance;
		}
	}
}
