/*
 * Loads on Start, accepts any row length, and logs the table name, each field and a divider for
 * every data row.
 */
using UnityEngine;

public class ReaderTest : CtxtReader
{
	void Start()
	{
		Load();
	}

	protected override bool CheckDataLength(int DataLength)
	{
		return true;
	}

	protected override void GetData()
	{
		Debug.Log(tTableName);
		for (int i = 0; i < atData.Length; i++)
		{
			Debug.Log(atData[i]);
		}

		Debug.Log("____________________");
	}
}
