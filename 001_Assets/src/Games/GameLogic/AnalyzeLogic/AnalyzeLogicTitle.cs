/*
 * Shows progress toward a title goal by comparing the player's current advanced id with the target
 * GoalNum. It then picks the goal entry to describe by walking DataList until an entry's first
 * parameter exceeds that id.
 */
using UnityEngine;
using System;
using Shark;
using System.Text;
public class AnalyzeLogicTitle : AnalyzeLogic
{
    public AnalyzeLogicTitle()
    {

    }

    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();
        int nCurTitleId = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID;
        StringBuilder vSb = MyStrBuilder.Get();
        // The progress text is capped at the goal: current 7 with goal 5 shows "5/5", while
        // current 3 shows "3/5".
        if (nCurTitleId >= vTargetBase.GoalNum)
        {
            vSb.Append(vTargetBase.GoalNum);
            vSb.Append("/");
            vSb.Append(vTargetBase.GoalNum);
        }
        else
        {
            vSb.Append(nCurTitleId);
            vSb.Append("/");
            vSb.Append(vTargetBase.GoalNum);
        }
        StrProgress = vSb.ToString();
        MyStrBuilder.Recycle(vSb);

        ProgressFull = nCurTitleId >= vTargetBase.GoalNum;

        int nDone = 0;
        for (int i = 0; i < DataList.Count; i++)
        {
            FB_StrengthenBase tData = DataList[i];
            CurStrengthenBaseData = tData;
            if (tData.GetParamList(0) > nCurTitleId)
            {
                break;
            }
            nDone++;
        }

        // The title name comes from the stopping entry's first parameter; an id with no table row
        // returns an empty string.
        FB_AdvancedBase vTitleData = FB_AdvancedBaseProvider.Instance.GetDataById(CurStrengthenBaseData.GetParamList(0));
        if (vTitleData == null)
        {
            return string.Empty;
        }

        string sRes = "[43596b]";
        // Both branches format the same dictionary entry with the title name; only the all-met
        // case sets IsFull.
        if (nDone == DataList.Count)
        {
            IsFull = true;
            sRes = StrDictionary.GetClientDictionaryString(CurStrengthenBaseData.StrDictID, vTitleData.Name);
        }
        else
        {
            sRes = StrDictionary.GetClientDictionaryString(CurStrengthenBaseData.StrDictID, vTitleData.Name);
        }

        return sRes;
    }
    /// <summary>
    /// 判断是否完成
    /// </summary>
    /// <returns></returns>
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
