/*
 * Rates war pet progress as the tactical level minus one, divided by 8 with integer division:
 * level 17 gives 2, and levels 1 to 8 give 0.
 */
using UnityEngine;
using Shark;

public class AnalyzeLogicWarPet : AnalyzeLogic
{
    public AnalyzeLogicWarPet()
    {
        InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_WarPet);
    }

    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();

        string sDesctipt = string.Empty;
        CurStrengthenBaseData = vTargetBase;
        int nCurrentLv = GameManager.gameManager.PlayerDataPool.WarPetData.GetTacticalLevel() - 1;
        int nRate = nCurrentLv / 8;
        return SetCurRate(nRate, CurStrengthenBaseData.GoalNum.ToString());
    }
}
