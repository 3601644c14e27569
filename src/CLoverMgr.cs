/// <summary>
/// The lovers; the member tree shows them in group -2. Only the server changes the list.
/// </summary>
public class CLoverMgr : CMemberMgr<CFriendNode>
{
	private static CLoverMgr _Instance = null;
	public static CLoverMgr Instance
	{
		get
		{
			if ( _Instance == null )
				_Instance = new CLoverMgr();
			return _Instance;
		}
	}

	public string GetLoverNameByID( int iID )
	{
		return GetNameByID( iID );
	}
}
