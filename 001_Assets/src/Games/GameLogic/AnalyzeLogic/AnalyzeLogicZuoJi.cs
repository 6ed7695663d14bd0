/*
 * Reports mount progress as the step of the pet table row for the player's pet level, labelled
 * with the step name of the goal's GoalNum.
 */
using UnityEngine;
using Shark;

public class AnalyzeLogicZuoJi : AnalyzeLogic
{
    public AnalyzeLogicZuoJi()
    {
        InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_ZuoJi);
    }

    /// <summary>
    /// Opened is true only when the pet table has a row for the current pet level.
    /// </summary>
    public override bool Opened
    {
        get
        {
            FB_PetBase vData = FB_PetBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.PetData.Level);
            if (null == vData)
            {
                return false;
            }
            return true;
        }
    }

    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();

        string sDesctipt = string.Empty;
        CurStrengthenBaseData = vTargetBase;
        int nId = GameManager.gameManager.PlayerDataPool.PetData.Level;
        FB_PetBase vTacticsProvider = FB_PetBaseProvider.Instance.GetDataById(nId);
        // A missing row gives an empty string instead of progress text.
        if (vTacticsProvider == null)
        {
            return string.Empty;
        }
        string sTargetStepName = Utils.GetStepName(vTargetBase.GoalNum, true);
        return SetCurRate(vTacticsProvider.Step, sTargetStepName);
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
