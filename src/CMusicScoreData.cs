/*
 * Turns one play's judgement counts into a hit rate, then derives from it a star count of 0 to 3
 * and a rank image name plus number, all fixed at construction. The rate weights Prefect 4, Great
 * 3 and Cool 2, adds the max combo, and divides by 5 per total point. Thresholds are checked from
 * highest down, so the first match wins.
 */
using UnityEngine;

public class CMusicScoreData
{
    public readonly uint ID;
    public readonly ENUM_LEVEL Level;
    public readonly uint Score;
    public readonly int Prefect;
    public readonly int Great;
    public readonly int Cool;
    public readonly int Bad;
    public readonly int Miss;
    public readonly float HitRate;
    public readonly byte Star;    
    public readonly string RankImgPath;
    public readonly int RankImgNumber;

    private bool m_bAllCombo;

    private static float STAR_3 = 0.95f;
    private static float STAR_2 = 0.6f;
    private static float STAR_1 = 0.2f;
    private static float RANK_SSS = 0.95f;
    private static float RANK_SS = 0.7f;
    private static float RANK_S = 0.6f;
    private static float RANK_AAA = 0.5f;
    private static float RANK_AA = 0.4f;
    private static float RANK_A = 0.3f;
    private static float RANK_B = 0.2f;
    private static float RANK_C = 0.1f;
    public static string  RANK_S_IMG_PATH = "Rank_S";
    public static string  RANK_A_IMG_PATH = "Rank_A";
    public static string  RANK_B_IMG_PATH = "Rank_B";
    public static string  RANK_C_IMG_PATH = "Rank_C";
    public static string RANK_D_IMG_PATH = "Rank_D";

    public CMusicScoreData(uint uiID, ENUM_LEVEL eLevel, int iScore, int iPrefect, int iGreat, int iCool, int iBad, int iMiss, int iMaxCombo, int iTotalPoint)
    {
        ID = uiID;
        Level = eLevel;
        Score = (uint)iScore;
        Prefect = iPrefect;
        Great = iGreat;
        Cool = iCool;
        Bad = iBad;
        Miss = iMiss;

        // Example: 100 total points, 50 Prefect, 50 Great and max combo 100 give (200+150+100)/500
        // = 0.9. A total of zero or less yields rate 0, which means 0 stars and Rank_D 1.
        if (iTotalPoint > 0)
            HitRate = ((float)(Prefect * 4 + Great * 3 + Cool * 2 + iMaxCombo) / (float)(iTotalPoint * 5));
        else
            HitRate = 0;

        // All combo needs a nonzero score and a max combo equal to the total points.
        m_bAllCombo = !(Score == 0 || iMaxCombo != iTotalPoint); 

        //計算星星
        if (HitRate >= STAR_3)
            Star = 3;
        else if (HitRate >= STAR_2)
            Star = 2;
        else if (HitRate >= STAR_1)
            Star = 1;
        else 
            Star = 0;

         //計算Rank等
        if (HitRate >= RANK_SSS)
        {
            // The top three tiers share the Rank_S image and the next three share Rank_A, told
            // apart by the number 3, 2 or 1; B, C and D always use 1.
            RankImgPath = RANK_S_IMG_PATH;
            RankImgNumber = 3;
        }
        else if (HitRate >= RANK_SS)
        {
            // The 0.9 example misses 0.95 but meets 0.7, so it gets Rank_S number 2, and 2 stars
            // above.
            RankImgPath = RANK_S_IMG_PATH;
            RankImgNumber = 2;
        }
        else if (HitRate >= RANK_S)
        {
            RankImgPath = RANK_S_IMG_PATH;
            RankImgNumber = 1;
        }
        else if (HitRate >= RANK_AAA)
        {
            RankImgPath = RANK_A_IMG_PATH;
            RankImgNumber = 3;
        }
        else if (HitRate >= RANK_AA)
        {
            RankImgPath = RANK_A_IMG_PATH;
            RankImgNumber = 2;
        }
        else if (HitRate >= RANK_A)
        {
            RankImgPath = RANK_A_IMG_PATH;
            RankImgNumber = 1;
        }
        else if (HitRate >= RANK_B)
        {
            RankImgPath = RANK_B_IMG_PATH;
            RankImgNumber = 1;
        }
        else if (HitRate >= RANK_C)
        {
            RankImgPath = RANK_C_IMG_PATH;
            RankImgNumber = 1;
        }
        else
        {
            RankImgPath = RANK_D_IMG_PATH;
            RankImgNumber = 1;
        }
    }

    public bool AllCombo
    {
        get
        {
            return m_bAllCombo;
        }
    }
};
