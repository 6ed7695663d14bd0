/*
 * Builds a progress line for a sorting goal set, where each goal in DataList names a minimum
 * quality and a required count. GetCurRate first resets the per-quality count table. It then walks
 * the sorted goals, using GetSortCount to total the counts at or above each goal's quality, and
 * stops at the first goal not yet met. The chosen goal's count and colour name fill a client
 * dictionary string. A "(current/goal)" suffix follows, and its colour tag depends on whether
 * every goal was met.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using Shark;

public class AnalyzeLogicSortcs : AnalyzeLogic
{
    //埋点品质
    enum ESortQualityType
    {
        Type_PuTong = 1,//普通
        Type_LiangHao = 2,//良好
        Type_ShiShi = 3,//史诗
        Type_ChuanShuo = 4,//传说
    }

    /// <summary>
    /// Maps a quality level to its count; the constructor creates keys 1 to 4 with zero, and
    /// GetQualityAndSortCountDict overwrites them before each calculation.
    /// </summary>
    private Dictionary<int, int> QualityAndSortCountDict;
    public AnalyzeLogicSortcs()
    {
        IsFull = false;
        DataList = MyListPool<FB_StrengthenBase>.Get();
        QualityAndSortCountDict = new Dictionary<int, int>();
        QualityAndSortCountDict.Add(1, 0);
        QualityAndSortCountDict.Add(2, 0);
        QualityAndSortCountDict.Add(3, 0);
        QualityAndSortCountDict.Add(4, 0);
        // Only a non-empty list is sorted, so the first entry's icon is read after
        // AnalyzeSortCompare has put the goals in order.
        if (DataList.Count > 0)
        {
            AnalyzeSortCompare myComparer = new AnalyzeSortCompare();
            DataList.Sort(myComparer);
            Icon = DataList[0].Icon;
        }
    }

    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();

        //先重置一下
        GetQualityAndSortCountDict();

        // nDone counts goals met in order; the loop leaves CurRate and CurStrengthenBaseData on
        // the first unmet goal, or on the last goal when all are met.
        int nDone = 0;
        for (int i = 0; i < DataList.Count; i++)
        {
            FB_StrengthenBase tData = DataList[i];
            int nSortCount = GetSortCount(tData);
            CurRate = nSortCount;
            CurStrengthenBaseData = tData;
            // Example: a goal with quality 3 totals keys 3 and 4, 2 + 2 = 4, so a GoalNum of 5
            // stops the loop here.
            if (tData.GoalNum > nSortCount)
            {
                break;
            }
            nDone++;
        }

        StringBuilder sTextBuilder = MyStrBuilder.Get();
        sTextBuilder.Append("[43596b]");
        //替换客户端字典
        StringBuilder sTempBuilder = MyStrBuilder.Get();
        sTempBuilder.Append("[1851a6]");
        sTempBuilder.Append(CurStrengthenBaseData.GoalNum);
        sTempBuilder.Append("x");
        sTempBuilder.Append(GetColorName(CurStrengthenBaseData.GetParamList(0)));
        sTempBuilder.Append("[43596b]");
        string sText = StrDictionary.GetClientDictionaryString(110001, sTempBuilder.ToString());
        MyStrBuilder.Recycle(sTempBuilder);
        sTextBuilder.Append(sText);
        // Reaching the end of the list means every goal was met, so IsFull is set and the suffix
        // uses a different colour tag.
        if (nDone == DataList.Count)
        {
            IsFull = true;
            sTextBuilder.Append("  [00c200](");
            sTextBuilder.Append(CurRate);
            sTextBuilder.Append("/");
            sTextBuilder.Append(CurStrengthenBaseData.GoalNum);
            sTextBuilder.Append(")");
        }
        else 
        {
            sTextBuilder.Append("  [43596b](");
            sTextBuilder.Append(CurRate);
            sTextBuilder.Append("/");
            sTextBuilder.Append(CurStrengthenBaseData.GoalNum);
            sTextBuilder.Append(")");
        }


        string sRes = sTextBuilder.ToString();
        MyStrBuilder.Recycle(sTextBuilder);
        return sRes;
    }

    /// <summary>
    /// Sums the counts of every quality at or above the goal's first parameter; a parameter above 4
    /// matches no key and gives 0.
    /// </summary>
    private int GetSortCount(FB_StrengthenBase vData)
    {
        int nAllSortCount = 0;

        //遍历字典得到。目标品质`<品质排序数>`
        Dictionary<int, int>.Enumerator enumerator = QualityAndSortCountDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> kvp = enumerator.Current;
            int nQualityKey = kvp.Key;
            int nSortCount = kvp.Value;
            if (nQualityKey >= vData.GetParamList(0))
            {
                nAllSortCount += nSortCount;
            }
        }

        return nAllSortCount;
    }

    public override bool IsDone()
    {
        return base.IsDone();
    }

    /// <summary>
    /// Sets each of the four existing quality keys to 2, so every call starts from the same fixed
    /// counts; keys missing from the table are not added.
    /// </summary>
    private void GetQualityAndSortCountDict()
    {
        //白`普通、`2
        if (QualityAndSortCountDict.ContainsKey(1) == true)
        {
            QualityAndSortCountDict[1] = 2;
        }
        //绿`良好、`2
        if (QualityAndSortCountDict.ContainsKey(2) == true)
        {
            QualityAndSortCountDict[2] = 2;
        }
        //蓝`史诗、`2
        if (QualityAndSortCountDict.ContainsKey(3) == true)
        {
            QualityAndSortCountDict[3] = 2;
        }
        //紫`传说``2
        if (QualityAndSortCountDict.ContainsKey(4) == true)
        {
            QualityAndSortCountDict[4] = 2;
        }
    }

    /// <summary>
    /// Returns the colour word for quality 1 to 4 (white, green, blue, purple); any other value
    /// gives an empty string, which leaves the goal text without a colour name.
    /// </summary>
    private string GetColorName(int nQuality)
    {
        switch (nQuality)
        {
            case (int)ESortQualityType.Type_PuTong:
                return "白";
            case (int)ESortQualityType.Type_LiangHao:
                return "绿";
            case (int)ESortQualityType.Type_ShiShi:
                return "蓝";
            case (int)ESortQualityType.Type_ChuanShuo:
                return "紫";
            default:
                return string.Empty;
        }
    }
}
