/*
 * Reads a CSV path file into per-section lists. A row whose first column is "ss" begins a block of
 * 24 path rows, and a "Drag_Route" row begins a run of drag-route records; each record is sorted
 * by its start section, 1 to 6, into one of six lists. LoadPointInCsv drives the CCsv row cursor
 * and hands it to the two private loaders, which advance it themselves, so the caller's loop
 * resumes after the rows they consumed. The getters expose the filled lists once loading is done.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointInCsv : CCsv
{
    /// <summary>
    /// Path records from "ss" blocks, one list per start section 1 to 6; a record whose start
    /// section is outside that range is stored nowhere.
    /// </summary>
    private List<PointInData>       m_tMapSection1PathData;
    private List<PointInData>       m_tMapSection2PathData;
    private List<PointInData>       m_tMapSection3PathData;
    private List<PointInData>       m_tMapSection4PathData;
    private List<PointInData>       m_tMapSection5PathData;
    private List<PointInData>       m_tMapSection6PathData;

    /// <summary>
    /// Drag-route records, one list per start section 1 to 6, filled the same way as the path
    /// lists.
    /// </summary>
    private List<DragRouteData>     m_tListDragRoute1Data;
    private List<DragRouteData>     m_tListDragRoute2Data;
    private List<DragRouteData>     m_tListDragRoute3Data;
    private List<DragRouteData>     m_tListDragRoute4Data;
    private List<DragRouteData>     m_tListDragRoute5Data;
    private List<DragRouteData>     m_tListDragRoute6Data;

    /// <summary>
    /// Route count from the second column of the latest "Drag_Route" row; a later such row
    /// overwrites it.
    /// </summary>
    private byte DragRouteNum;
    /// <summary>
    /// Every list starts empty, so the getters never return null even before loading.
    /// </summary>
    public PointInCsv()
    {
        m_tMapSection1PathData       =  new List<PointInData>();
        m_tMapSection2PathData       =  new List<PointInData>();
        m_tMapSection3PathData       =  new List<PointInData>();
        m_tMapSection4PathData       =  new List<PointInData>();
        m_tMapSection5PathData       =  new List<PointInData>();
        m_tMapSection6PathData       =  new List<PointInData>();

        m_tListDragRoute1Data         = new List<DragRouteData>();
        m_tListDragRoute2Data         = new List<DragRouteData>();
        m_tListDragRoute3Data         = new List<DragRouteData>();
        m_tListDragRoute4Data         = new List<DragRouteData>();
        m_tListDragRoute5Data         = new List<DragRouteData>();
        m_tListDragRoute6Data         = new List<DragRouteData>();
    }


    /// <summary>
    /// The finalizer empties only the six path lists; the drag-route lists are left as they are.
    /// </summary>
    ~PointInCsv()
    {
        m_tMapSection1PathData.Clear();
        m_tMapSection2PathData.Clear();
        m_tMapSection3PathData.Clear();
        m_tMapSection4PathData.Clear();
        m_tMapSection5PathData.Clear();
        m_tMapSection6PathData.Clear();
    }
    //===============================================================
    public bool LoadPointInCsv( string szFileName )
    {
        Init(64);

        // Returns false if the file cannot be opened or its header fails to parse; in the header
        // case the file is closed first.
        if( !Open(szFileName ) )
        {
            return false;
        }

        if( !ParseHeader() )
        {
            Close();
            return false;
        }

        // Each pass reads one row and cmd keeps its first column. For "ss", the next row is read
        // in the condition and becomes the first of the 24 path rows, so the "ss" row itself
        // carries no point data. After a path block cmd is still "ss", so the Drag_Route test
        // cannot also fire for that row.
        while( ParseNext() )
        {
            cmd = GetStr(0);
            // Case-sensitive comparison, where 0 means the strings are equal.
            if(string.Compare(cmd,"ss",false) == 0 && ParseNext() )
            {
                if( !LoadPointPathCsv() )
                {
                    // A path block cut short by the end of the file fails the whole load here.
                    return false;
                }
            }
            if (string.Compare(cmd, "Drag_Route", false) == 0)
            {
                // Column 1 holds how many route records follow; they are read at once, and the
                // loop goes on with the row after the last one.
                DragRouteNum = GetByte(1);
                LoadDragRouteCsv(DragRouteNum);
            }
        }
        Close();
        return true;
    }
    /// <summary>
    /// Each route record spans exactly 12 rows after the current one, in fixed order: point count
    /// and coordinates, turn count, point types, move vectors, then start and end sections. The
    /// return value of ParseNext is not checked here, and the method always returns true.
    /// </summary>
    private bool LoadDragRouteCsv(byte num)
    {
        for (byte i = 0; i < num; i++)
        {
            DragRouteData Data = new DragRouteData();
            ParseNext();                        // 第一行略过
            ParseNext();                        // 路线点数
            // Column 0 is the point count; coordinates follow as x,y pairs from column 1, so point
            // j uses columns 1+2j and 2+2j.
            Data.RoutePointNum = (byte)GetNum(0);
            for (int j = 0; j < Data.RoutePointNum; j++)             // 坐标
            {
                // Scales file values by 2.5 and shifts them into panel space, flipping y: file
                // x=100, y=100 becomes x=250-320+65=-5 and y=-250+480-190=40.
                Data.RoutePoints[j].x = GetFloat((ushort)(1 + j * 2)) * 2.5f - 320 + 65;
                Data.RoutePoints[j].y = -GetFloat((ushort)(2 + j * 2)) * 2.5f + 480 - 190;
            }
            ParseNext();                        // 第一行略过
            ParseNext();                        // 略过
            ParseNext();                        // 略过
            ParseNext();                        // 转弯点数
            // Column 0 of the fourth row after the coordinates holds the number of turns.
            Data.TurnPointNum = GetByte(0);
            ParseNext();                        // 略过

            
            // Despite the skip note, the point types are read from this row, one byte per route
            // point starting at column 0.
            ParseNext();                        // 略过

            for (int j = 0; j < Data.RoutePointNum; j++)             // 类型
            {
                Data.PointType[j] = GetByte((ushort)j);
            }

            ParseNext();                        // 第一行略过
            ParseNext();
            // Reads TurnPointNum+1 vectors as x,y pairs from column 0 with y negated; a route with
            // 2 turns reads 3 vectors from columns 0 to 5.
            for (int j = 0; j <= Data.TurnPointNum; j++)
            {
                Data.MoveVector[j].x = GetFloat((ushort)(j*2));
                Data.MoveVector[j].y = -GetFloat((ushort)(1 + j *2));
            }

            ParseNext();                        // 第一行略过
            ParseNext();                        // 开始的区域&&结束的区域
            // The start section picks the list that receives the record; a value outside 1 to 6
            // matches no case and the record is dropped.
            Data.StartSection = GetByte(0);
            Data.EndSection = GetByte(1);

            switch (Data.StartSection)
            {
                case 1:
                    {
                        m_tListDragRoute1Data.Add(Data);
                        break;
                    }
                case 2:
                    {
                        m_tListDragRoute2Data.Add(Data);
                        break;
                    }
                case 3:
                    {
                        m_tListDragRoute3Data.Add(Data);
                        break;
                    }
                case 4:
                    {
                        m_tListDragRoute4Data.Add(Data);
                        break;
                    }
                case 5:
                    {
                        m_tListDragRoute5Data.Add(Data);
                        break;
                    }
                case 6:
                    {
                        m_tListDragRoute6Data.Add(Data);
                        break;
                    }
            }
        }
        return true;
    }
    /// <summary>
    /// Reads one block of 24 rows, the current row plus 23 more. Each row gives a start section in
    /// column 0 and 16 points as x,y pairs from column 3, so point i uses columns 3+2i and 4+2i,
    /// and point 15 ends at column 34. Unlike drag routes, these coordinates are stored unscaled.
    /// </summary>
    private bool LoadPointPathCsv()
    {
        PointInData Data1 = new PointInData();
        Data1.StartSection = GetByte(0);
        for (int i = 0; i < 16; i++)
        {
            Data1.SectionPoints[i].x = GetFloat((ushort)(3 + i * 2));
            Data1.SectionPoints[i].y = GetFloat((ushort)(4 + i * 2));
        }
        switch (Data1.StartSection)
        {
            case 1:
                {
                    m_tMapSection1PathData.Add(Data1);
                    break;
                }
            case 2:
                {
                    m_tMapSection2PathData.Add(Data1);
                    break;
                }
            case 3:
                {
                    m_tMapSection3PathData.Add(Data1);
                    break;
                }
            case 4:
                {
                    m_tMapSection4PathData.Add(Data1);
                    break;
                }
            case 5:
                {
                    m_tMapSection5PathData.Add(Data1);
                    break;
                }
            case 6:
                {
                    m_tMapSection6PathData.Add(Data1);
                    break;
                }

        }

        // Returns false as soon as a row is missing, keeping the records already added from this
        // block.
        for (int iIndex = 1; iIndex < 24; iIndex++)
        {
            PointInData Data = new PointInData();

            if( !ParseNext() )
            {
                return false;
            }

            Data.StartSection = GetByte(0);
            for (int i = 0; i < 16;i++)
            {
                Data.SectionPoints[i].x = GetFloat((ushort)( 3 + i * 2 ));
                Data.SectionPoints[i].y = GetFloat((ushort)( 4 + i * 2 ));
            }
            switch (Data.StartSection)
            {
                case 1:
                    {
                        m_tMapSection1PathData.Add(Data);
                        break;
                    }
                case 2:
                    {
                        m_tMapSection2PathData.Add(Data);
                        break;
                    }
                case 3:
                    {
                        m_tMapSection3PathData.Add(Data);
                        break;
                    }
                case 4:
                    {
                        m_tMapSection4PathData.Add(Data);
                        break;
                    }
                case 5:
                    {
                        m_tMapSection5PathData.Add(Data);
                        break;
                    }
                case 6:
                    {
                        m_tMapSection6PathData.Add(Data);
                        break;
                    }

            }
        }

        return true;
    }

    /// <summary>
    /// The getters return the stored lists themselves, so callers see, and can change, the loaded
    /// data.
    /// </summary>
    public List<PointInData> GetSection1PathData()
    {
        return m_tMapSection1PathData;
    }
    public List<PointInData> GetSection2PathData()
    {
        return m_tMapSection2PathData;
    }
    public List<PointInData> GetSection3PathData()
    {
        return m_tMapSection3PathData;
    }
    public List<PointInData> GetSection4PathData()
    {
        return m_tMapSection4PathData;
    }
    public List<PointInData> GetSection5PathData()
    {
        return m_tMapSection5PathData;
    }
    public List<PointInData> GetSection6PathData()
    {
        return m_tMapSection6PathData;
    }
    public List<DragRouteData> GetListDragRoute1Data()
    {
        return m_tListDragRoute1Data;
    }
    public List<DragRouteData> GetListDragRoute2Data()
    {
        return m_tListDragRoute2Data;
    }
    public List<DragRouteData> GetListDragRoute3Data()
    {
        return m_tListDragRoute3Data;
    }
    public List<DragRouteData> GetListDragRoute4Data()
    {
        return m_tListDragRoute4Data;
    }
    public List<DragRouteData> GetListDragRoute5Data()
    {
        return m_tListDragRoute5Data;
    }
    public List<DragRouteData> GetListDragRoute6Data()
    {
        return m_tListDragRoute6Data;
    }
    public byte GetDragRouteNum()
    {
        return DragRouteNum;
    }
    
    //===============================================================
	public string cmd;
}
