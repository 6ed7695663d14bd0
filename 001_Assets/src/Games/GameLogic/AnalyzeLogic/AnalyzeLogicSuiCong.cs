/*
 * Reports how many star soul units the player holds, labelled with the name of the star soul unit
 * whose id equals the goal's GoalNum.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class AnalyzeLogicSuiCong : AnalyzeLogic
{
    public AnalyzeLogicSuiCong()
    {
        InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_SuiCong);
    }

    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();

        string sDesctipt = string.Empty;
        CurStrengthenBaseData = vTargetBase;
        // The rate is the raw list size, so every entry counts regardless of its id.
        int nSuiCongCount = GameManager.gameManager.PlayerDataPool.StarSoulData.StarSoulList.Count;
        string sSuiCongName = string.Empty;
        FB_StarSoulUnitBase vSuiCongData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(vTargetBase.GoalNum);
        // If no unit matches GoalNum, the label stays empty.
        if (vSuiCongData != null)
        {
            sSuiCongName = vSuiCongData.Name;
        }
        return SetCurRate(nSuiCongCount, sSuiCongName);
    }
    /// <summary>
    /// 判断是否完成
    /// </summary>
    /// <returns></returns>
    public override bool IsDone()
    {
        return base.IsDone();
    }


    /// <summary>
    /// 获取
    /// </summary>
    private int GetActiveSuiCongNum(FB_StrengthenBase vData)
    {
        int nActiveNum = 0;
        List<SMDStarSoulDataUnit> vDataList = GameManager.gameManager.PlayerDataPool.StarSoulData.StarSoulList;
        for (int i = 0; i < vDataList.Count; i++)
        {
            SMDStarSoulDataUnit vDataCell = vDataList[i];
            if (vDataCell.Id > 0 && vData.GoalNum >= vDataCell.Id)
            {
                nActiveNum++;
            }
        }
        return nActiveNum;
    }
}
