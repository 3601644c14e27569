using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of member entries kept by ID, the common part of the friend, lover and group managers.
/// A change to the list rebuilds the member tree when the member screen shows it.
/// </summary>
public abstract class CMemberMgr<T> where T : CMemberNode
{
	public List<T> DataList = new List<T>();

	public T GetByID( int iID )
	{
		foreach ( T Node in DataList )
		{
			if ( Node.IsThis( iID ) )
				return Node;
		}
		return null;
	}

	/// <summary>
	/// The name of the entry with that ID, or "" when there is none.
	/// </summary>
	protected string GetNameByID( int iID )
	{
		T Node = GetByID( iID );
		return ( Node != null ) ? Node.Name : string.Empty;
	}

	/// <summary>
	/// Replaces every entry; the old ones give back their rows.
	/// </summary>
	public void SetAll( List<T> NodeList )
	{
		foreach ( T Node in DataList )
			Node.Destroy();

		DataList = NodeList;
		RefreshUI();
	}

	public void Add( T Node )
	{
		DataList.Add( Node );
		RefreshUI();
	}

	public void Remove( T Node )
	{
		Node.Destroy();
		DataList.Remove( Node );
		RefreshUI();
	}

	public virtual void RefreshUI()
	{
		UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_ReBuild );
	}

	/// <summary>
	/// Logs every entry, one line each.
	/// </summary>
	public void Print()
	{
		Debug.Log( string.Format( "{0}: {1} entries", GetType().Name, DataList.Count ) );
		foreach ( T Node in DataList )
			Debug.Log( string.Format( "ID {0}, Name {1}, Relation {2}", Node.ID, Node.Name, Node.Relation ) );
	}
}
