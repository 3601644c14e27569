/*
 * Reads a tab-style text table of aquarium picture settings into three lookup maps: plain pictures
 * by picture index, background-dynamic settings by dynamic index, and monster pictures by monster
 * Id. The table is split into sections. Each section header row names a section in column 0 and
 * gives its row count in column 1. LoadAquariumPicCsv walks the header rows and hands each count
 * to a loader, which pulls that many rows with ParseNext from the same shared cursor in the base
 * parser. The Get methods only read the maps afterwards, returning null for unknown keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CAquariumPicCsv : CCsv
{
    /// <summary>
    /// Keyed by iPicIndex cast to uint; holds every section type except background dynamics and
    /// monsters, so indexes must be unique across all those sections together.
    /// </summary>
    public Dictionary<uint, C_AQUA_PIC> m_oMapPic;
    /// <summary>
    /// Keyed by iDynamicIndex cast to uint.
    /// </summary>
    private Dictionary<uint, C_AQUA_BG_DYNAMIC_INFO> m_oMapBGDynamic;
    /// <summary>
    /// Keyed by the monster Id in column 0 of each monster row, not by the picture index stored in
    /// the entry.
    /// </summary>
    private Dictionary<uint, C_AQUA_MONSTER_PIC> m_oMapMonsterPic;

    /// <summary>
    /// 构造函数
    /// </summary>
    public CAquariumPicCsv()
    {
        m_oMapPic = new Dictionary<uint, C_AQUA_PIC>();
        m_oMapBGDynamic = new Dictionary<uint, C_AQUA_BG_DYNAMIC_INFO>();
        m_oMapMonsterPic = new Dictionary<uint, C_AQUA_MONSTER_PIC>();
    }

    /// <summary>
    /// Finalizer only empties the maps; it releases nothing else.
    /// </summary>
    ~CAquariumPicCsv()
    {
        m_oMapPic.Clear();
        m_oMapBGDynamic.Clear();
        m_oMapMonsterPic.Clear();
    }

    /// <summary>
    /// 解析表
    /// </summary>
    /// <param name="txt">路径</param>
    public void LoadAquariumPicCsv(string txt)
    {
        Init(64);

        if (!base.OpenTxt(txt))
        {
            return;
        }
        //解析表头： 丢掉
        if (!ParseHeader())
        {
            // A header that fails to parse ends loading with all maps still empty.
            Close();
            return;
        }

        // Only section header rows are seen here, because the loaders consume their data rows. A
        // row whose column 0 matches no known name is skipped as a single row. The comparison is
        // case-sensitive (ignoreCase is false). If a loader returns false, loading stops, and
        // entries already added stay in the maps.
        while (ParseNext())
        {
            //解析数据
            //1首先判断表中数据归为哪一类
            string tableHeader = GetStr(0);
            //饲料
            if (0 == String.Compare(tableHeader, "AquariumFeedPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_FEED))
                {
                    return;
                }
            }
            //鱼
            else if (0 == String.Compare(tableHeader, "AquariumFishPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_FISH))
                {
                    return;
                }
            }
            //宝石
            else if (0 == String.Compare(tableHeader, "AquariumJewelPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_JEWEL))
                {
                    return;
                }
            }
            //背景
            else if (0 == String.Compare(tableHeader, "AquariumBGPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_BG))
                {
                    return;
                }
            }
            //背景动态
            else if (0 == String.Compare(tableHeader, "AquariumBGDynamic", false))
            {
                if (false == LoadBGDynamicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_DYNAMIC_CONTEXT))
                {
                    return;
                }
            }
            //道具
            else if (0 == String.Compare(tableHeader, "AquariumItemPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_ITEM))
                {
                    return;
                }
            }
            //气泡
            else if (0 == String.Compare(tableHeader, "AquariumBalloonPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_BALLOON))
                {
                    return;
                }
            }
            //提示/加载等界面
            else if (0 == String.Compare(tableHeader, "AquariumComposeOthersPic", false))
            {
                if (false == LoadPicCsv(GetNum(1), eAQUA_PIC_TYPE.AQUARIUM_PIC_OTHERS))
                {
                    return;
                }
            }
            else if (0 == String.Compare(tableHeader, "AquariumMonsterPic", false))
            {
                if (false == LoadAquariumMonsterPicCsv(GetNum(1)))
                {
                    return;
                }
            }
        }
        //关闭
        Close();
    }

    /// <summary>
    /// 载入绘图资源表
    /// </summary>
    /// <param name="iRow">载入行数</param>
    private bool LoadPicCsv(int iRow, eAQUA_PIC_TYPE ucPicType)
    {
        // Consumes exactly iRow rows. A count of 0 or a negative count reads nothing and returns
        // true. If the file ends early, it returns false.
        for (int i = 0; i < iRow; i++)
        {
            //解析数据
            if (!ParseNext())
            {
                return false;
            }

            // Shared columns are 1 (name), 3 (index), 4 (width) and 5 (height). Column 2 is not
            // read for these rows.
            C_AQUA_PIC pstInfo = new C_AQUA_PIC();

            //加载资源标记，后续才加载
            pstInfo.bLoadResources = false;

            //图片类型
            pstInfo.ucPicType = (byte)ucPicType;

            //深度--不保存(后续自动生成)

            //图片名称
            pstInfo.acName = GetStr(1);

            //图片索引
            pstInfo.iPicIndex = GetNum(3);

            //图片宽度
            pstInfo.usPicW = GetUshort(4);

            //图片高度
            pstInfo.usPicH = GetUshort(5);

            // The meaning of columns 6 to 9 depends on the section type. Types with no branch here
            // (item, balloon, others) leave those fields at their defaults.
            if (eAQUA_PIC_TYPE.AQUARIUM_PIC_FEED == ucPicType)
            {
                //引力范围（水滴半径）
                pstInfo.usFeedRadius = GetUshort(6);

                //下降速度
                pstInfo.usFeedSpeed = GetUshort(7);
            }
            else if (eAQUA_PIC_TYPE.AQUARIUM_PIC_FISH == ucPicType)
            {
                //游戏角色宽度
                pstInfo.usFishW = GetUshort(6);

                //游戏角色高度
                pstInfo.usFishH = GetUshort(7);

                //特性
                pstInfo.ucTraits = GetByte(8);

                //产出灵器
                pstInfo.uiProduceJewelID = GetUint(9);
            }
            else if (eAQUA_PIC_TYPE.AQUARIUM_PIC_JEWEL == ucPicType)
            {
                //源鱼id
                pstInfo.uiSourceFishID = GetUint(6);
            }
            else if (eAQUA_PIC_TYPE.AQUARIUM_PIC_BG == ucPicType)
            {
                //是否采用顶光
                pstInfo.bBGTopLight = (GetNum(6) == 0 ? false : true);

                //是否采用地光
                pstInfo.bBGFloorLight = (GetNum(7) == 0 ? false : true);

                //背景动态Id
                pstInfo.uiBGDynamicID = GetUint(8);
            }

            // A duplicate index is logged, the first entry is kept and the later row is dropped.
            // Loading goes on, so duplicates never make the method return false.
            if (m_oMapPic.ContainsKey((uint)pstInfo.iPicIndex))
            {
                Debug.LogError("LoadPicCsv Error! Key:" + pstInfo.iPicIndex + " aleady exists.");
            }
            else
            {
                m_oMapPic.Add((uint)pstInfo.iPicIndex, pstInfo);
            }
        }

        return true;
    }

    /// <summary>
    /// 载入背景动态配置
    /// </summary>
    /// <param name="iRow">载入行数</param>
    /// <param name="ucPicType">载入类型</param>
    private bool LoadBGDynamicCsv(int iRow, eAQUA_PIC_TYPE ucPicType)
    {
        for (int i = 0; i < iRow; i++)
        {
            //解析数据
            if (!ParseNext())
            {
                return false;
            }

            C_AQUA_BG_DYNAMIC_INFO pstInfo = new C_AQUA_BG_DYNAMIC_INFO();

            //加载资源标记，后续才加载
            pstInfo.bLoadResources = false;

            //类型
            pstInfo.ucPicType = (byte)ucPicType;

            //图片名称
            pstInfo.acName = GetStr(1);

            //背景动态索引
            pstInfo.iDynamicIndex = GetNum(3);

            //图片宽度
            pstInfo.usPicW = GetUshort(4);

            //图片高度
            pstInfo.usPicH = GetUshort(5);

            //图片列数
            pstInfo.ucPicNum = GetByte(6);

            //换图间隔时间（填写帧数，程序按每秒30帧转化为秒）
            pstInfo.fChangePicTime = (GetFloat(7) / 30);

            //图片背景深度
            pstInfo.ucLayerNum = GetByte(8);

            //图片背景层递减时间
            pstInfo.fLayerShrink = (GetFloat(9) / 100);

            //类型
            pstInfo.ucMoveType = GetByte(10);

            //对象使用数量
            pstInfo.ucObjNum = GetByte(11);

            //对象单周时间
            pstInfo.fObjCycleTime = (GetFloat(12) / 30);

            //对象间隔时间
            pstInfo.fObjInterval = pstInfo.fObjCycleTime / pstInfo.ucObjNum;

            //深度减弱率（输入百分比，如输入10，则意味着10.00%的层数减弱）
            pstInfo.dLayerWeaken = (GetDouble(13) / 100);

            //对象晃动单周期
            pstInfo.fObjSwayCycleTime = (GetFloat(14) / 30);

            //对象晃动幅度
            pstInfo.usObjSwayAmplitude = GetUshort(15);

            //对象旋转单周期
            pstInfo.fObjRotationCycleTime = (GetFloat(16) / 30);

            //对象缩放比例（请输入百分比%）
            pstInfo.fObjScaleRatio = (GetFloat(17) / 100);

            //对象缩放时间
            pstInfo.fObjScaleCycleTime = (GetFloat(18) / 30);

            //不透明度
            pstInfo.fObjAlpha = (GetFloat(19) / 100);

            //不透明度时间
            pstInfo.fObjAlphaCycleTime = (GetFloat(20) / 30);

            // Same duplicate rule as for pictures: keep the first entry and log the rest.
            if (m_oMapBGDynamic.ContainsKey((uint)pstInfo.iDynamicIndex))
            {
                Debug.LogError("LoadBGDynamicCsv Error! Key:" + pstInfo.iDynamicIndex + " aleady exists.");
            }
            else
            {
                m_oMapBGDynamic.Add((uint)pstInfo.iDynamicIndex, pstInfo);
            }
        }

        return true;
    }

    /// <summary>
    /// 设置图片名称
    /// </summary>
    public void SetPicName()
    {
    }

    /// <summary>
    /// 获取图片信息
    /// </summary>
    /// <param name="uiIndex">图片索引</param>
    /// <returns>图片信息</returns>
    public C_AQUA_PIC GetAquariumPicInfo(uint uiIndex)
    {
        // The missing-key check avoids the KeyNotFoundException the indexer would throw. Callers
        // must handle null.
        if (!m_oMapPic.ContainsKey(uiIndex))
        {
            return null;
        }

        return m_oMapPic[uiIndex];
    }

    /// <summary>
    /// 获取背景动态信息
    /// </summary>
    /// <param name="uiIndex">索引</param>
    /// <returns>背景动态信息</returns>
    public C_AQUA_BG_DYNAMIC_INFO GetAquariumBGDynamic(uint uiIndex)
    {
        if (!m_oMapBGDynamic.ContainsKey(uiIndex))
        {
            return null;
        }

        return m_oMapBGDynamic[uiIndex];
    }

    /// <summary>
    /// 清理资源
    /// </summary>
    public void ClearLoadResources()
    {
        // Only the load flags are reset, on every picture and background-dynamic entry. Entries
        // stay in the maps, and monster pictures have no flag to reset.
        foreach (KeyValuePair<uint, C_AQUA_PIC> kv in m_oMapPic)
        {
            kv.Value.bLoadResources = false;
        }

        foreach (KeyValuePair<uint, C_AQUA_BG_DYNAMIC_INFO> kv in m_oMapBGDynamic)
        {
            kv.Value.bLoadResources = false;
        }
    }
    //----------------------------------------------------AQUA_MONSTER_PIC----------------------------------------------------
    /// <summary>
    /// 载入绘图资源表
    /// </summary>
    /// <param name="iRow">载入行数</param>
    private bool LoadAquariumMonsterPicCsv(int iRow)
    {
        for (int i = 0; i < iRow; i++)
        {
            //解析数据
            if (!ParseNext())
            {
                return false;
            }

            // Monster rows use a different column layout from picture rows: name in column 1,
            // picture Id in column 2, width in column 3, height in column 4. Nothing is read from
            // column 5 onward.
            C_AQUA_MONSTER_PIC pstInfo = new C_AQUA_MONSTER_PIC();

            //图片名称
            pstInfo.acName = GetStr(1);

            //图片ID
            pstInfo.iPicIndex = GetNum(2);

            //图片宽度
            pstInfo.usPicW = GetUshort(3);

            //图片高度
            pstInfo.usPicH = GetUshort(4);

            //怪兽Id作为键
            if (m_oMapMonsterPic.ContainsKey(GetUint(0)))
            {
                Debug.LogError("LoadAquariumMonsterPicCsv Error! Key:" + GetUint(0) + " aleady exists.");
            }
            else
            {
                m_oMapMonsterPic.Add(GetUint(0), pstInfo);
            }
        }

        return true;
    }
    /// <summary>
    /// 获取怪兽信息
    /// </summary>
    /// <param name="uiIndex">怪兽Id</param>
    /// <returns>怪兽信息</returns>
    public C_AQUA_MONSTER_PIC GetAquariumMonsterPic(uint uiIndex)
    {
        // Lookup is by monster Id, the column-0 key, not by the stored iPicIndex. It returns null
        // when the Id is not present.
        if (!m_oMapMonsterPic.ContainsKey(uiIndex))
        {
            return null;
        }

        return m_oMapMonsterPic[uiIndex];
    }
}
