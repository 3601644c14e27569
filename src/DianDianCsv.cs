/*
 * Parses a chart text through the CCsv row reader into a BPM, a timing offset and four
 * per-difficulty maps of PointData keyed by row position. LoadCWFileCsv scans rows for marker keys
 * in column 0 and reads each value from the row after its marker. The Event marker hands off to
 * LoadTimeAndPointCsv, which reads the point rows and passes each one to PassToLevel. PassToLevel
 * splits one packed integer into four entries, one for each difficulty map. Callers read the
 * results through the getters after a successful load.
 */
using UnityEngine;
using System.Collections.Generic;

public class DianDianCsv : CCsv
{
	//某一首歌的點點簡單難度的資料
	private Dictionary<uint,PointData> m_tMapNewbiePointData;
	//中等難度
	private Dictionary<uint,PointData> m_tMapMiddlePointData;
	//困難難度
	private Dictionary<uint,PointData> m_tMapHighPointData;
	//專家難度
	private Dictionary<uint,PointData> m_tMapSpecialPointData;
	//BPM數
	private float BPM;
	//偏移timing
	private int iOffset; 
	//值筆數
	private int pointNumber;
	
	//建構
	public DianDianCsv ()
	{
		m_tMapNewbiePointData = new Dictionary<uint,PointData> ();
		m_tMapMiddlePointData = new Dictionary<uint,PointData> ();
		m_tMapHighPointData = new Dictionary<uint,PointData> ();
		m_tMapSpecialPointData = new Dictionary<uint,PointData> ();
		pointNumber = 0;
	}
	
	//釋放
	~ DianDianCsv ()
	{
		m_tMapNewbiePointData.Clear(); 
		m_tMapMiddlePointData.Clear(); 
		m_tMapHighPointData.Clear(); 
		m_tMapSpecialPointData.Clear();  
	}

	#region commit
	///<summary>
	///讀取CSV檔
	///</summary>
	public bool LoadCWFileCsv (string szTxt)
	{
		Init (64);	//這裡是指 讀入cwc檔之內容, 並 64 bytes 64bytes

		if (OpenTxt (szTxt) == false)
			return false;

		if (ParseHeader () == false)
		{
			Close ();
			return false;
		}
		 
		// Each marker uses up the following row as its value row, so that value row is never
		// itself matched as a key.
		while (ParseNext () == true)
		{
			string key = GetStr (0);

			// The offset is column 3 of the row after Parameter, and the BPM below is column 2 of
			// the row after ChangeTempo.
			if (string.Compare (key, "Parameter") == 0 && ParseNext () == true)
			{
				iOffset = GetNum (3);
			}
			if (string.Compare (key, "ChangeTempo") == 0 && ParseNext () == true)
			{
				//取得BPM
				BPM = GetFloat (2);
			}
			if (string.Compare (key, "Event") == 0)
			{
				//取得有幾值
				if (ParseNext () == true)
				{
					// Column 1 of the row after Event gives the number of point rows that follow.
					pointNumber = GetNum (1);
					if(LoadTimeAndPointCsv(pointNumber) == false)
						return false;
				}

				// Only the hard map is compared, but every PassToLevel call adds one entry to each
				// of the four maps, so their counts match.
				if(pointNumber != m_tMapHighPointData.Count){
					UnityEngine.Debug.LogError("[DianDianCSV load error] point not load comlete!");
				}
				
			}
		}

		Close ();
		return true;
	}
	
	/// <summary>
	/// 讀取時間與點
	/// </summary>
	/// <returns>The time and point csv.</returns>
	/// <param name="iRow">I row.</param>
	private bool LoadTimeAndPointCsv(int iRow)
	{
		//跳過一行
		if (ParseNext () == false) 
			return false;
		// Rows are keyed by their loop position iNum, not by the index column, so keys run from 0
		// to iRow-1. A row that fails to parse stops the load with false, and the rows read before
		// it stay in the maps.
		for(int iNum=0;iNum< iRow;iNum++)
		{
			//換行
			if (ParseNext () == false)
				return false;
			//取得index
			int index = GetNum(0);
			//取得timing
			float timing = GetFloat(1);
			//取得Value
			int point = GetNum(2);
			PassToLevel(iNum,index,timing,point);
		}
		return true;
	}
	
	/// <summary>
	/// 傳遞不同難度參數.
	/// </summary>
	/// <param name="key">點點序號.</param>
	/// <param name="index">index</param>
	/// <param name="timing">splay timing</param>
	/// <param name="point">點點參數.</param>
	private void PassToLevel(int key,int index ,float timing ,int point)
	{
		//判斷難度參數
		PointData puDataA = new PointData();
		PointData puDataB = new PointData();
		PointData puDataC = new PointData();
		PointData puDataD = new PointData();
		
		//比對參數
		int[] _checkcode = new int[14];
		//point存放值
		int iCheckCode = 0;
		iCheckCode = point; 
		
		//比對轉換參數
		for(int i=0;i< 14; i++)
		{
			// Splits point into 14 bits, lowest first. Bit 1 marks a section head for every level,
			// and bits 2-4, 5-7, 8-10 and 11-13 are the easy, middle, hard and special groups. Bit
			// 0 is never read and higher bits are dropped. For example, 86 gives bits 1, 2, 4 and
			// 6.
			_checkcode[i] = iCheckCode % 2 ;
			iCheckCode = iCheckCode / 2;
		}
		
		//放入暫存STPointdata裡面(簡單)
		puDataA.index = index;
		puDataA.timing = timing;
		if(_checkcode[1]==1){
			puDataA.SectionHead = true;
		}else{
			puDataA.SectionHead = false;
		}
		
		if(_checkcode[2] == 0 && _checkcode[3] == 0 && _checkcode[4] == 0){
			puDataA.pointcode = ePointCodeType.None;
		}else{
			// Within a group the later checks win, so PressHit beats CotinuousHit, which beats
			// SoloHit. For 86, easy is PressHit because bits 2 and 4 are both set, middle is
			// CotinuousHit, and hard and special are None.
			if(_checkcode[2] == 1){
				puDataA.pointcode = ePointCodeType.SoloHit;  
			}
			if(_checkcode[3] == 1){
				puDataA.pointcode = ePointCodeType.CotinuousHit;  
			}
			if(_checkcode[4] == 1){
				puDataA.pointcode = ePointCodeType.PressHit;  
			}
		}
		//放到簡單Map裡面
		m_tMapNewbiePointData.Add((uint)key,puDataA);
		
		//放入暫存STPointdata裡面(中等)
		puDataB.index = index;
		puDataB.timing = timing;
		if(_checkcode[1]==1){
			puDataB.SectionHead = true; 
		}else{
			puDataB.SectionHead = false;
		}
		
		if(_checkcode[5] == 0 && _checkcode[6] == 0 && _checkcode[7] == 0){
			puDataB.pointcode = ePointCodeType.None;
		}else{
			if(_checkcode[5] == 1){
				puDataB.pointcode = ePointCodeType.SoloHit;  
			}
			if(_checkcode[6] == 1){
				puDataB.pointcode = ePointCodeType.CotinuousHit;  
			}
			if(_checkcode[7] == 1){
				puDataB.pointcode = ePointCodeType.PressHit;  
			}
		}
		
		
		
		//放到中等Map裡面
		m_tMapMiddlePointData.Add((uint)key,puDataB);
		
		//放入暫存STPointdata裡面(困難)
		puDataC.index = index;
		puDataC.timing = timing;
		if(_checkcode[1]==1){
			puDataC.SectionHead = true;
		}else{
			puDataC.SectionHead = false;
		}
		
		if(_checkcode[8] == 0 && _checkcode[9] == 0 && _checkcode[10] == 0){
			puDataC.pointcode = ePointCodeType.None;
		}else{
			if(_checkcode[8] == 1){
				puDataC.pointcode = ePointCodeType.SoloHit;  
			}
			if(_checkcode[9] == 1){
				puDataC.pointcode = ePointCodeType.CotinuousHit;  
			}
			if(_checkcode[10] == 1){
				puDataC.pointcode = ePointCodeType.PressHit;  
			}
		}
		
		//放到困難Map裡面
		m_tMapHighPointData.Add((uint)key,puDataC);
		
		//放入暫存STPointdata裡面(特殊)
		puDataD.index = index;
		puDataD.timing = timing;
		if(_checkcode[1]==1){
			puDataD.SectionHead = true; 
		}else{
			puDataD.SectionHead = false;
		}
		
		if(_checkcode[11] == 0 && _checkcode[12] == 0 && _checkcode[13] == 0){
			puDataD.pointcode = ePointCodeType.None;
		}else{
			if(_checkcode[11] == 1){
				puDataD.pointcode = ePointCodeType.SoloHit;  
			}
			if(_checkcode[12] == 1){
				puDataD.pointcode = ePointCodeType.CotinuousHit;  
			}
			if(_checkcode[13] == 1){
				puDataD.pointcode = ePointCodeType.PressHit;  
			}
		}
		
		//放到特殊Map裡面
		m_tMapSpecialPointData.Add((uint)key,puDataD);
	}
	
	
	/// <summary>
	/// The getters return the maps themselves, not copies, so changes a caller makes show up in
	/// this object.
	/// </summary>
	public Dictionary<uint,PointData> GetNewBiePointData(){
		return m_tMapNewbiePointData;
	}
	
	public Dictionary<uint,PointData> GetMiddlePointData(){
		return m_tMapMiddlePointData;
	}
	
	public Dictionary<uint,PointData> GetHighPointData(){
		return m_tMapHighPointData;
	}
	
	public Dictionary<uint,PointData> GetSpecialPointData(){
		return m_tMapSpecialPointData;
	}

	public float GetBPM(){
		return BPM;
	}
	
	public int GetOffset(){
		return iOffset;
	}
	#endregion
}
