/*
 * Reads emote definitions from CSV text and returns false if the text cannot be opened or a
 * declared block has fewer rows than its count.
 */
using System;

public class CEmoteDataCsv : CCsv
{
    public CEmoteDataCsv()
    {

    }
    ~CEmoteDataCsv()
	{
	}
	
    public bool LoadEmoteDataCsv(string rData, ref EmoteData[] aoEmoteData)
	{
		Init(64);
		if(!OpenTxt(rData))		return false;
		
		while (ParseNext()){
			string temp = GetStr(0);
            int iRow = GetNum(1);
            // The match is case-sensitive. A marker row with count N in its second cell turns the
            // next N rows into entries, and other rows are skipped.
            if(string.Compare(temp, "EmoteData", false) == 0 && !LoadEmoteData(iRow, ref aoEmoteData)) return false;
			else continue;
		}
		
		
		Close();
		return true;
	}
	
    private bool LoadEmoteData(Int32 iRow, ref EmoteData[] aoEmoteData)
	{
        // A second marker row replaces the array built by an earlier one.
        aoEmoteData = new EmoteData[iRow];
		for(int i=0;i<iRow;++i)
		{
			if(!ParseNext())	return false;

            aoEmoteData[i] = new EmoteData(GetStr(0), GetStr(1), GetFloat(2));
		}

		return true;
	}
}
