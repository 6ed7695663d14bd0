/*
 * Counts the equipment refinement values above zero and reports that count against refinement
 * goals. GetCurRate stores a "count/goal" progress string and ProgressFull for the caller's
 * target. It then walks the sorted DataList to the first goal whose GoalNum exceeds the count.
 * Finally it builds dictionary text 110002 from that goal's number, plus a "(count/goal)" suffix.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
using System.Text;

//洗练解析
public class AnalyzeLogicXiLian : AnalyzeLogic
{
    /// <summary>
    /// The list is sorted only when it has entries, so the icon is taken from the first goal in
    /// AnalyzeSortCompare order.
    /// </summary>
    public AnalyzeLogicXiLian()
    {
        IsFull = false;
        DataList = MyListPool<FB_StrengthenBase>.Get();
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

        List<long> vXiLianValueList = GameManager.gameManager.PlayerDataPool.EquipXiLianAttrAndValue;
        //先算有几个洗炼属性
        int nXiLianCount = 0;
        // Zero and negative values are skipped, so values 120, 0 and 45 count as 2.
        for (int i = 0; i < vXiLianValueList.Count; i++)
        {
            if (vXiLianValueList[i] > 0)
            {
                nXiLianCount++;
            }
        }

        StringBuilder vSb = MyStrBuilder.Get();
        vSb.Append(nXiLianCount);
        vSb.Append("/");
        vSb.Append(vTargetBase.GoalNum);
        StrProgress = vSb.ToString();
        MyStrBuilder.Recycle(vSb);

        ProgressFull = nXiLianCount >= vTargetBase.GoalNum;

        CurRate = nXiLianCount;

        // The walk leaves CurStrengthenBaseData on the first unmet goal, or on the last goal when
        // all are met; nDone equal to the list size marks everything done.
        int nDone = 0;
        for (int i = 0; i < DataList.Count; i++)
        {
            FB_StrengthenBase tData = DataList[i];
            CurStrengthenBaseData = tData;
            if (tData.GoalNum > nXiLianCount)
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
        sTempBuilder.Append("[43596b]");
        string sText = StrDictionary.GetClientDictionaryString(110002, sTempBuilder.ToString());
        MyStrBuilder.Recycle(sTempBuilder);
        sTextBuilder.Append(sText);
        // Only the all-met case sets IsFull and switches the suffix colour tag.
        if (nDone == DataList.Count)
        {
            IsFull = true;
            sTextBuilder.Append("  [00c200](");
            sTextBuilder.Append(nXiLianCount);
            sTextBuilder.Append("/");
            sTextBuilder.Append(CurStrengthenBaseData.GoalNum);
            sTextBuilder.Append(")");
        }
        else
        {
            sTextBuilder.Append("  [43596b](");
            sTextBuilder.Append(nXiLianCount);
            sTextBuilder.Append("/");
            sTextBuilder.Append(CurStrengthenBaseData.GoalNum);
            sTextBuilder.Append(")");
        }
        string sRes = sTextBuilder.ToString();
        MyStrBuilder.Recycle(sTextBuilder);
        return sRes;
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
