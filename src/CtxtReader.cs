/*
 * Reads comma-separated tables from a text resource. Load asks ResourceMgr for the resource, and
 * GetFile walks it row by row, handing each data row to the subclass's GetData once
 * CheckDataLength accepts its field count.
 */
using UnityEngine;
using System;
using static Libs;

public enum Read_State
{
	UnStart = 0,
	GetTable,
	GetType,
}

public abstract class CtxtReader : MonoBehaviour
{
	public static char DATA_SPLIT = ',';
	public static char TABLE_SYMBOL = '%';

	protected string[] atDataGroup, atData;
	protected string tTableName;
	protected Read_State iRead_State;

	public void Load()
	{
		ResourceMgr.Load("testfile", new DLDoneCB(GetFile));
	}

	void GetFile(ResourcePack resPack)
	{
		// Split() with no arguments splits on any whitespace, so each token is one row and a field
		// cannot contain a space.
		atDataGroup = (resPack.Resource as TextAsset).text.Split();

		foreach (string atGroup in atDataGroup)
		{
			if (atGroup.Length == 0)
				continue;

			if (atGroup[0] == TABLE_SYMBOL)
			{
				tTableName = atGroup.Substring(1, atGroup.Length-1);
				iRead_State = Read_State.GetTable;
			}
			else
			{
				atData = atGroup.Split(DATA_SPLIT);

				if (CheckDataLength(atData.Length) == false)
				{
					Debug.LogError("DataLength unMatch");
					break;
				}

				if (iRead_State == Read_State.GetTable)
				{
					// The first row after a %-line is the type row and is only consumed. For
					// %Items, id,name, 1,sword, the table is Items, id,name is skipped and GetData
					// sees 1,sword.
					iRead_State = Read_State.GetType;
				}
				else if (iRead_State == Read_State.GetType)
				{
					GetData();
				}
				else
				{
					Debug.LogError("can't read data when state is Unstart");
				}
			}
		}
	}

	protected abstract bool CheckDataLength(int DataLength);

	protected abstract void GetData();
}
