/*
 * Parses attendance stamp data from CSV text into lists and a dictionary, which callers read
 * through the getters. LoadCsv walks rows with the CCsv base parser. A row whose first column is
 * "Event" stores four event IDs and passes the next N rows to LoadStmapsDetail. A row whose first
 * column is "EventID" passes the next N rows to LoadStmapsGift. The helpers call ParseNext
 * themselves, so the outer loop never sees the rows they consume.
 */
using UnityEngine;
using System.Collections.Generic;

// 滑牧pユ杭@ぃ

public class AttandanceCSV : CCsv
{
	// C杠csv飞获Дい
	int EvenetNums;
	int		GiftNums;
	
	List<int> Stamps ;
	List<string> Detail;
	List<int> Progress;
	List<uint> listEventID;

	/// <summary>
	/// Keyed by each row's reward serial number (column 0).
	/// </summary>
	private Dictionary<uint, tagStampInfo> dicStampInfo;

	public AttandanceCSV()
	{ 
		 Stamps = new List<int>();
		 Detail = new List<string>();
		 Progress = new List<int>();
		 listEventID = new List<uint>();
		 dicStampInfo = new Dictionary<uint, tagStampInfo>();
	}
	~AttandanceCSV()
	{
		Stamps.Clear();
		Detail.Clear();
		Progress.Clear();
		listEventID.Clear();
		dicStampInfo.Clear();
	}
	
	// Q~rひ
	public bool LoadCsv(string szTxt)
	{
		Init(64);

		if(!OpenTxt(szTxt))
		{
			return false;
		}		
		
		while(ParseNext())
		{
			
			
			string cmd = GetStr((ushort)0);
			Debug.Log("cmd : " + cmd );
			
			// if R@oΩ营
			if(string.Compare(cmd, "Event", false) == 0)
			{	
				//num
				EvenetNums = GetNum((ushort)1);
				
				//Event ID
				listEventID.Add(GetUint((ushort)2));
				listEventID.Add(GetUint((ushort)3));
				listEventID.Add(GetUint((ushort)4));
				listEventID.Add(GetUint((ushort)5));
				
				Debug.Log("EvenetNums : " + EvenetNums);
			
				// Rows read here are taken from the same cursor, so the while loop resumes after
				// them.
				LoadStmapsDetail(EvenetNums);
			}
			
			// if R@oΩ营
			if(string.Compare(cmd, "EventID", false) == 0)
			{	
				//num
				GiftNums = GetNum((ushort)1);
				LoadStmapsGift(GiftNums);
			}
		}
		
		Close();


		return true;
	}

	// M赣取UIeU狠ttぇ
	public bool LoadStmapsDetail(int num)
	{
		for(int i = 0; i < num ; i++ )
		{		
			if(ParseNext())
			{
				// Stamps, Detail and Progress are appended together, so index i refers to the same
				// row in all three.
				Stamps.Add(GetNum((ushort)0));
				Detail.Add(GetStr(1));
				Progress.Add(GetNum((ushort)2));
				
				Debug.Log("GetNum(0) : " + GetNum((ushort)0));
				Debug.Log("GetNum(1) : " + Detail[i]);
				Debug.Log("GetNum(2) : " + Progress[i]);
			}
			else
			{
				return false;
			}
		}
		return true;
	}
	
	// M赣姚飕遫积郑舱
	public bool LoadStmapsGift(int num)
	{
		for(int i = 0; i < num ; i++ )
		{
			if(ParseNext())
			{
				tagStampInfo stampInfo = new tagStampInfo();
				stampInfo.uiRewardSerialNo = GetUint(0);
				stampInfo.uiEventID =  GetUint(1);
				stampInfo.iTokenNum = GetNum((ushort)2);
				stampInfo.iItemID = GetNum((ushort)3);
				
				// Dictionary.Add throws if two rows share a reward serial number.
				dicStampInfo.Add(stampInfo.uiRewardSerialNo,stampInfo);
			}
			else
			{
				return false;
			}
		}
		return true;
	}	
	
	// o憾eU狠tt计蘩    
	public List<int> GetStampsNum()
	{
		// The getters return the stored collections themselves, so caller edits change this
		// object's data.
		return Stamps;
	}
	
	public List<string> GetAttandanceDetail()
	{	
		return Detail;
	}
	
	public List<int> GetAttandanceProgress()
	{	
		return Progress;
	}
	
	public List<uint> GetEventID()
	{
		return listEventID;
	}
	
	public Dictionary<uint, tagStampInfo> GetStampInfo()
	{
		return dicStampInfo;
	}
	
}
