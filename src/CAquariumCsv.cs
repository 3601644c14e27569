/*
 * Loads the aquarium text tables into keyed maps and answers gameplay queries from them.
 * LoadAquariumCsv reads rows through the CCsv base cursor. A row whose column 0 names a section
 * and whose column 1 gives a count hands control to that section's loader, which consumes exactly
 * that many following rows from the same cursor. The action loader writes into fish entries
 * already stored, so the fish section has to come before the action section in the file. The
 * bonus-count and experience queries read the monster map and the reward map together, so a
 * monster needs the same index in both.
 */
using UnityEngine;
using System.Collections.Generic;
//----------------------------------------------------------------------------------------
// * @CD: 水族箱CSV
//----------------------------------------------------------------------------------------
public class CAquariumCsv : CCsv
{
    //水族箱鱼种类信息表(Key: index)
    private Dictionary<uint, C_AQUA_FISH_INFO> m_tMapFishInfo;
    //水族箱对话信息表(Key: index)
    private Dictionary<byte, string> m_tMapDialogText;
    //水族箱特殊怪物表(Key: index)
    private Dictionary<uint, C_AQUA_MONSTER_INFO> m_tMapMonsterInfo;
    //水族箱特殊怪物奖励表(Key: index)
    private Dictionary<uint, C_AQUA_MONSTER_REWARD_INFO> m_tMapMonsterRewardInfo;

    //鱼的种类数量
    private int m_iFishKindsNumber;
    //行为种类数量
    private int m_iActionKindsNumber;
    //----------------------------------------------------------------------------------------
    //构造函数
    public CAquariumCsv()
    {
        m_tMapFishInfo = new Dictionary<uint, C_AQUA_FISH_INFO>();
        m_tMapDialogText = new Dictionary<byte, string>();
        m_tMapMonsterInfo = new Dictionary<uint, C_AQUA_MONSTER_INFO>();
        m_tMapMonsterRewardInfo = new Dictionary<uint, C_AQUA_MONSTER_REWARD_INFO>();
        m_iFishKindsNumber = 0;
        m_iActionKindsNumber = 0;
    }
    //----------------------------------------------------------------------------------------
    //析构函数
    ~CAquariumCsv()
    {
        m_tMapFishInfo.Clear();
        m_tMapDialogText.Clear();
        m_tMapMonsterInfo.Clear();
        m_tMapMonsterRewardInfo.Clear();
    }
    //----------------------------------------------------------------------------------------
    //加载水族箱计划表
    public void LoadAquariumCsv(string txt)
    {
        // Nothing here clears the maps, so loading a second time adds to the earlier data, and
        // every repeated key is logged as a duplicate and skipped.
        Init(64);

        if (!OpenTxt(txt))
            return;

        if (!ParseHeader())
        {
            Close();
            return;
        }

        // Each pass reads one row. Rows whose column 0 matches no section name are passed over,
        // and rows that a section loader consumes are never seen by this loop.
        while (ParseNext())
        {
            string  sType = (string)GetStr(0);

            // The third argument false makes the comparison case-sensitive, so "aquariumfish" does
            // not start the fish section.
            if (string.Compare(sType, "AquariumFish", false) == 0)
            {
                //鱼的种类数量
                m_iFishKindsNumber = (int)GetNum(1);

                // A section that runs out of rows before its count is reached ends the whole load
                // at this point.
                if (!LoadAquariumFishCsv(m_iFishKindsNumber))
                    return;
            }else if (string.Compare(sType, "AquariumAction", false) == 0)
            {
                //行为种类数量
                m_iActionKindsNumber = (int)GetNum(1);

                if (!LoadAquariumActionCsv(m_iActionKindsNumber))
                    return;
            }else if (string.Compare(sType, "AquariumDialog", false) == 0)
            {
                if (!LoadAquariumDialogCsv((int)GetNum(1)))
                    return;
            } else if (string.Compare(sType, "AquariumMonster", false) == 0)
            {
                if (!LoadAquariumMonsterCsv((int)GetNum(1)))
                    return;
            } else if (string.Compare(sType, "AquariumMonsterReward", false) == 0)
            {
                if (!LoadAquariumMonsterRewardCsv((int)GetNum(1)))
                    return;
            }
        }
        Close();
    }
    //----------------------------------------------------------------------------------------
    //加载水族箱鱼种类计划表
    private bool LoadAquariumFishCsv(int iRow)
    {
        for (int i = 0; i < iRow; i++)
        {
            if (!ParseNext())
                return false;

            C_AQUA_FISH_INFO tTmpInfo = new C_AQUA_FISH_INFO();

            // Column 3 supplies both the kind and the map key, so two rows with the same kind keep
            // only the first one.
            tTmpInfo.uiKind = (uint)GetNum(3);
            tTmpInfo.ucAI_Mode = (eAquaFishAI)GetByte(4);
            tTmpInfo.ucAction_Mode = GetByte(5);
            tTmpInfo.fChangePicHz = GetFloat(6);
            tTmpInfo.usFleeScope = (ushort)GetNum(7);
            tTmpInfo.usFleeDisplacement = (ushort)GetNum(8);
            // Slots 0, 1, 8 and 9 store 360 minus the column value, and slots 3 to 6 store the raw
            // value. A column 9 value of 30 gives 330 in slots 0 and 9 and 30 in slots 4 and 5.
            tTmpInfo.sDirecAngle[0] = (short)(360 - GetShort(9));
            tTmpInfo.sDirecAngle[1] = (short)(360 - GetShort(10));
            tTmpInfo.sDirecAngle[2] = -1;
            tTmpInfo.sDirecAngle[3] = (short)(GetNum(10));
            tTmpInfo.sDirecAngle[4] = (short)(GetNum(9));
            tTmpInfo.sDirecAngle[5] = (short)(GetNum(9));
            tTmpInfo.sDirecAngle[6] = (short)(GetNum(10));
            tTmpInfo.sDirecAngle[7] = 1;
            tTmpInfo.sDirecAngle[8] = (short)(360 - GetShort(10));
            tTmpInfo.sDirecAngle[9] = (short)(360 - GetShort(9));
            tTmpInfo.usVision = (ushort)GetNum(11);
            // The column is divided by 1000, so 1500 becomes 1.5.
            tTmpInfo.fSwimBladderFM = GetFloat(12) / 1000;
            tTmpInfo.sSwimBladderAM = (short)GetNum(13);

            // Only 0 and 1 set the flag. Any other value leaves the field at whatever the new
            // object starts with.
            if(GetNum(18) == 1)
                tTmpInfo.bReboundMode = true;
            else if(GetNum(18) == 0)
                tTmpInfo.bReboundMode = false;

            // A duplicate is only logged. The earlier entry stays and loading goes on.
            if (m_tMapFishInfo.ContainsKey(tTmpInfo.uiKind))
                Debug.LogError("LoadAquariumFishCsv Error! Key:" + tTmpInfo.uiKind + " aleady exists.");
            else
                m_tMapFishInfo.Add(tTmpInfo.uiKind, tTmpInfo);
        }
        return true;
    }
    //----------------------------------------------------------------------------------------
    //加载水族箱行为计划表
    private bool LoadAquariumActionCsv(int iRow)
    {
        // j is the action mode number. Mode j owns the next ten rows, one for each action slot.
        for (uint j = 0; j < iRow; ++j)
        {
            // Row i of the block fills tActionInfo[i], so each mode needs exactly ten rows in the
            // file.
            for (int i = 0; i < 10; ++i)
            {
                if (!ParseNext())
                    return false;

                // Every stored fish whose ucAction_Mode equals j receives a copy of this row. If
                // no fish matches, the row is still consumed and its data is dropped, which is
                // also what happens when the action section comes before the fish section.
                foreach (KeyValuePair<uint, C_AQUA_FISH_INFO> pair in m_tMapFishInfo)
                {
                    if (pair.Value.ucAction_Mode == j)
                    {
                        pair.Value.tActionInfo[i].ucActionID = GetByte(1);
                        pair.Value.tActionInfo[i].acActName = GetStr(2);
                        pair.Value.tActionInfo[i].aucNextAct[0] = GetByte(4);
                        pair.Value.tActionInfo[i].aucNextAct[1] = GetByte(5);
                        pair.Value.tActionInfo[i].ucNextChance = GetByte(6);
                        // For example, 2500 in column 7 gives 2.5.
                        pair.Value.tActionInfo[i].fActTime = GetFloat(7) / 1000f;
                        pair.Value.tActionInfo[i].sInitialSpeed = GetShort(8);
                        pair.Value.tActionInfo[i].sFinalSpeed = GetShort(9);
                        pair.Value.tActionInfo[i].sAttenuateSpeed = GetShort(10);

                        // As with the rebound flag, values other than 0 and 1 leave both flags
                        // unchanged.
                        if (GetNum(11) == 1)
                            pair.Value.tActionInfo[i].bChangeDirec = true;
                        else if (GetNum(11) == 0)
                            pair.Value.tActionInfo[i].bChangeDirec = false;

                        if (GetNum(12) == 1)
                            pair.Value.tActionInfo[i].bChangeTarget = true;
                        else if (GetNum(12) == 0)
                            pair.Value.tActionInfo[i].bChangeTarget = false;

                        pair.Value.tActionInfo[i].acDialogText[0] = GetStr(13);
                        pair.Value.tActionInfo[i].acDialogText[1] = GetStr(14);
                        pair.Value.tActionInfo[i].ucDialogChance = GetByte(15);
                    }
                }
            }
        }
        return true;
    }
    //----------------------------------------------------------------------------------------
    //加载水族箱对话计划表
    private bool LoadAquariumDialogCsv(int iRow)
    {
        for (int i = 0; i < iRow; i++)
        {
            if (!ParseNext())
                return false;

            string szTmpDialog = GetStr(1);

            // The key is cast to byte, so a column 0 value above 255 wraps, and 257 becomes key 1.
            // It can then collide with an existing key and be dropped as a duplicate.
            if (m_tMapDialogText.ContainsKey((byte)GetNum(0)))
                Debug.LogError("LoadAquariumDialogCsv Error! Key:" + (byte)GetNum(0) + " aleady exists.");
            else
                m_tMapDialogText.Add((byte)GetNum(0), szTmpDialog);
        }
        return true;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱鱼种类信息
    public C_AQUA_FISH_INFO GetAquariumFish(uint uiKind)
    {
        // Returns null for an unknown kind, and callers have to check for it.
        if (m_tMapFishInfo.ContainsKey(uiKind))
            return m_tMapFishInfo[uiKind];
        else
            return null;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱对话
    public string GetAquariumDialog(byte ucKind)
    {
        if (m_tMapDialogText.ContainsKey(ucKind))
            return m_tMapDialogText[ucKind];
        else
            return null;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱鱼种类数量
    public int GetFishKindsNumber()
    {
        return m_iFishKindsNumber;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱行为种类数量
    public int GetActionKindsNumber()
    {
        return m_iActionKindsNumber;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱对话数量
    public byte GetDialogKindsNumber()
    {
        // The count is cast to byte, so 256 entries would be reported as 0.
        return (byte)m_tMapDialogText.Count;
    }
    //----------------------------------------------------------------------------------------
    //加载水族箱特性怪物计划表
    private bool LoadAquariumMonsterCsv(int iRow)
    {
        for (int i = 0; i < iRow; i++)
        {
            if (!ParseNext())
                return false;
 
            C_AQUA_MONSTER_INFO tTmpInfo = new C_AQUA_MONSTER_INFO();
            tTmpInfo.acName = GetStr(1);
            // The map key is column 0 (see below), not this kind value from column 2, so lookups
            // go by row index.
            tTmpInfo.uiKind = (uint)GetNum(2);
            tTmpInfo.ucType = GetByte(3);
            tTmpInfo.fSpeed = GetFloat(4);
            tTmpInfo.fAddSpeed = GetFloat(5);
            tTmpInfo.fMaxSpeed = GetFloat(6);
            tTmpInfo.bIsAttack = GetBool(7);
            tTmpInfo.ucStand = GetByte(8);
            tTmpInfo.iMaxHP = (int)GetNum(9);
            // The whole-number column value is cast to float. It is later truncated back to uint
            // when the bonus window is computed.
            tTmpInfo.fAppearTimeSec = (float)GetNum(10);
            tTmpInfo.fWaitAttackTime = (float)GetNum(11);

            if (m_tMapMonsterInfo.ContainsKey((uint)GetNum(0)))
                Debug.LogError("LoadAquariumMonsterCsv Error! Key:" + (uint)GetNum(0) + " aleady exists.");
            else
                m_tMapMonsterInfo.Add((uint)GetNum(0), tTmpInfo);
        }
        return true;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱特性怪物
    public C_AQUA_MONSTER_INFO GetAquariumMonsterInfo(uint uiIndex)
    {
        if (m_tMapMonsterInfo.ContainsKey(uiIndex))
            return m_tMapMonsterInfo[uiIndex];
        else
            return null;
    }
    //----------------------------------------------------------------------------------------
    //加载水族箱特性怪物奖励计划表
    private bool LoadAquariumMonsterRewardCsv(int iRow)
    {
        for (int i = 0; i < iRow; i++)
        {
            if (!ParseNext())
                return false;

            C_AQUA_MONSTER_REWARD_INFO tTmpInfo = new C_AQUA_MONSTER_REWARD_INFO();
            tTmpInfo.ucBonusTimeSec = GetByte(1);
            tTmpInfo.uiNormalGetCount = GetUint(2);
            tTmpInfo.uiBonusGetCount = GetUint(3);

            // Columns 4 to 8 hold the five drop-type weights and columns 9 to 13 the five
            // drop-count weights. Slot j of each array reads from both groups.
            for(int j = 0; j < 5; ++j)
            {
                tTmpInfo.ucDropFeedbackRate[j] = GetByte((ushort)(4 + j));
                tTmpInfo.ucDropFeedbackCountRate[j] = GetByte((ushort)(9 + j));
            }
            tTmpInfo.ucGetOwnPrizeRate = GetByte(14);
            tTmpInfo.ucGetOtherPrizeRate = GetByte(15);
            tTmpInfo.ucNormalPrizeMinCount = GetByte(16);
            tTmpInfo.ucNormalPrizeMaxCount = GetByte(17);
            tTmpInfo.ucBonusPrizeMinCount = GetByte(18);
            tTmpInfo.ucBonusPrizeMaxCount = GetByte(19);
            tTmpInfo.ucBonusExp100 = GetByte(20);
            tTmpInfo.ucBonusExp50 = GetByte(21);
            tTmpInfo.ucBonusExp25 = GetByte(22);
            tTmpInfo.ucBonusExp10 = GetByte(23);
            tTmpInfo.ucBonusExp5 = GetByte(24);
            tTmpInfo.ucBonusExp1 = GetByte(25);
            tTmpInfo.ucNormalExp100 = GetByte(26);
            tTmpInfo.ucNormalExp50 = GetByte(27);
            tTmpInfo.ucNormalExp25 = GetByte(28);
            tTmpInfo.ucNormalExp10 = GetByte(29);
            tTmpInfo.ucNormalExp5 = GetByte(30);
            tTmpInfo.ucNormalExp1 = GetByte(31);

            // The reward is keyed by column 0, the same index that the monster map uses, which is
            // what GetRandomBonusCount and GetMonsterOverExp rely on.
            if (m_tMapMonsterRewardInfo.ContainsKey(GetUint(0)))
                Debug.LogError("LoadAquariumMonsterRewardCsv Error! Key:" + GetUint(0) + " aleady exists.");
            else
                m_tMapMonsterRewardInfo.Add(GetUint(0), tTmpInfo);
        }
        return true;
    }
    //----------------------------------------------------------------------------------------
    //获取水族箱特性怪物奖励
    public C_AQUA_MONSTER_REWARD_INFO GetAquariumMonsterRewardInfo(uint uiIndex)
    {
        if (m_tMapMonsterRewardInfo.ContainsKey(uiIndex))
            return m_tMapMonsterRewardInfo[uiIndex];
        else
            return null;
    }
    //---------------------------------------------------------------------------------------
    //随即产生怪物掉落饲料个数
    public int GetRandomBonusCount(uint uiIndex, float fAppearTime)
    {
        // Returns -1 unless the index has both a monster entry and a reward entry.
        if (!m_tMapMonsterInfo.ContainsKey(uiIndex))
            return -1;

        if (!m_tMapMonsterRewardInfo.ContainsKey(uiIndex))
            return -1;
        
        // The bonus threshold is the monster's appear time minus its bonus seconds. With 30 and 10
        // the threshold is 20, so an fAppearTime of 25 takes the bonus range and 15 takes the
        // normal range.
        uint uiBonusTime = (uint)m_tMapMonsterInfo[uiIndex].fAppearTimeSec - m_tMapMonsterRewardInfo[uiIndex].ucBonusTimeSec;

        int iRandomNumber = 0;
        if (fAppearTime > (float)uiBonusTime)
        {
            // Random.Range with ints excludes its upper bound. For min 2 and max 5, Range(0,4)
            // gives 0 to 3, and adding 2 yields 2 to 5. When min equals max, the result is max.
            iRandomNumber = Random.Range(0, m_tMapMonsterRewardInfo[uiIndex].ucBonusPrizeMaxCount - m_tMapMonsterRewardInfo[uiIndex].ucBonusPrizeMinCount + 1) + m_tMapMonsterRewardInfo[uiIndex].ucBonusPrizeMinCount;
        }else
        {
            // The normal range is built the same way from the normal min and max counts.
            iRandomNumber = Random.Range(0, m_tMapMonsterRewardInfo[uiIndex].ucNormalPrizeMaxCount - m_tMapMonsterRewardInfo[uiIndex].ucNormalPrizeMinCount + 1) + m_tMapMonsterRewardInfo[uiIndex].ucNormalPrizeMinCount;
        }
        return iRandomNumber;
    }
    //---------------------------------------------------------------------------------------
    //随机产生怪物掉落饲料索引
    public int GetRandomBonusIdx(uint uiIndex)
    {
        return 0;
    }
    //---------------------------------------------------------------------------------------
    //随机产生怪物掉落饲料类型
    public int GetRandomFeedback(uint uiIndex)
    {
        // Returns -1 for an unknown index.
        if (!m_tMapMonsterRewardInfo.ContainsKey(uiIndex))
            return -1;

        //产生随机数
        int iRandomNumber = Random.Range(0, 100);

        //产生随机掉落物类型
        int iTop = 0;
        // The five weights form back-to-back ranges on 0 to 99, with [iTop, iBottom) as the range
        // for type i+1.
        int iBottom = m_tMapMonsterRewardInfo[uiIndex].ucDropFeedbackRate[0];
        // With weights 20, 30, 50, 0, 0 and a roll of 35: at i=0 the range [0,20) misses, then
        // iTop becomes 20 and iBottom 50, and at i=1 the range [20,50) hits, so the result is type
        // 2.
        for (int i = 0; i < 5; i++)
        {
            // A zero weight gives an empty range, so that type can never be chosen.
            if ((iRandomNumber >= iTop) && (iRandomNumber < iBottom))
                return i + 1;

            iTop += m_tMapMonsterRewardInfo[uiIndex].ucDropFeedbackRate[i];
            // The guard stops the next-range update from reading past the fifth weight.
            if (i < 4)
                iBottom += m_tMapMonsterRewardInfo[uiIndex].ucDropFeedbackRate[i + 1];
        }

        // Reached when the weights add up to less than 100 and the roll lands above their sum.
        return -1;
    }
    //---------------------------------------------------------------------------------------
    //随机产生怪物掉落饲料个数
    public int GetRandomFeedbackCount(uint uiIndex)
    {
        if (!m_tMapMonsterRewardInfo.ContainsKey(uiIndex))
            return -1;

        //产生随机数
        int iRandomNumber = Random.Range(0, 100);

        //产生随机掉落物数量
        int iTop = 0;
        // Uses the same cumulative-range selection as GetRandomFeedback, but over the five count
        // weights, and the result is a count from 1 to 5.
        int iBottom = m_tMapMonsterRewardInfo[uiIndex].ucDropFeedbackCountRate[0];
        for (int i = 0; i < 5; i++)
        {
            if ((iRandomNumber >= iTop) && (iRandomNumber < iBottom))
                return i + 1;

            iTop += m_tMapMonsterRewardInfo[uiIndex].ucDropFeedbackCountRate[i];
            if (i < 4)
                iBottom += m_tMapMonsterRewardInfo[uiIndex].ucDropFeedbackCountRate[i + 1];
        }

        return -1;
    }
    //---------------------------------------------------------------------------------------
    //怪物物超乱射击给点
    public int GetMonsterOverExp(uint uiIndex, float fAppearTime, int iType)
    {
        if (!m_tMapMonsterInfo.ContainsKey(uiIndex))
            return -1;

        if (!m_tMapMonsterRewardInfo.ContainsKey(uiIndex))
            return -1;

        // Uses the same bonus threshold as GetRandomBonusCount, so a given fAppearTime picks the
        // bonus or normal table the same way in both.
        uint uiBonusTime = (uint)m_tMapMonsterInfo[uiIndex].fAppearTimeSec - m_tMapMonsterRewardInfo[uiIndex].ucBonusTimeSec;

        int iRandomNumber = 0;
        if (fAppearTime > (float)uiBonusTime)
        {
            // iType picks one fixed experience value from the table. No randomness is involved
            // despite the variable name.
            switch ((eMonster_Over_Exp_Type)iType)
            {
                case eMonster_Over_Exp_Type.eMOET_1:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucBonusExp1;
                    break;
                case eMonster_Over_Exp_Type.eMOET_5:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucBonusExp5;
                    break;
                case eMonster_Over_Exp_Type.eMOET_10:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucBonusExp10;
                    break;
                case eMonster_Over_Exp_Type.eMOET_25:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucBonusExp25;
                    break;
                case eMonster_Over_Exp_Type.eMOET_50:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucBonusExp50;
                    break;
                case eMonster_Over_Exp_Type.eMOET_100:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucBonusExp100;
                    break;
            }
        }
        else
        {
            switch ((eMonster_Over_Exp_Type)iType)
            {
                case eMonster_Over_Exp_Type.eMOET_1:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucNormalExp1;
                    break;
                case eMonster_Over_Exp_Type.eMOET_5:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucNormalExp5;
                    break;
                case eMonster_Over_Exp_Type.eMOET_10:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucNormalExp10;
                    break;
                case eMonster_Over_Exp_Type.eMOET_25:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucNormalExp25;
                    break;
                case eMonster_Over_Exp_Type.eMOET_50:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucNormalExp50;
                    break;
                case eMonster_Over_Exp_Type.eMOET_100:
                    iRandomNumber = m_tMapMonsterRewardInfo[uiIndex].ucNormalExp100;
                    break;
            }
        }
        // An iType that matches no case returns 0, while a missing monster or reward returns -1.
        return iRandomNumber;
    }
}
