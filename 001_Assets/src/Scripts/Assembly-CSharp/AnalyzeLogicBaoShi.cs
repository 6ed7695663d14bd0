/*
 * Sums the DiamondLevel of every gem inlaid in the player's equipment slots and measures that
 * total against the chosen row's goal through SetCurRate.
 */
using Shark;
public class AnalyzeLogicBaoShi : AnalyzeLogic
{
    public AnalyzeLogicBaoShi()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_BaoSHi);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int lv = 0;
        System.Collections.Generic.List<Shark.SMDEquipInlayUnit> unitList = GameManager.gameManager.PlayerDataPool.InlayData.m_Data;
        for (int ii = 0; ii < unitList.Count; ii++)
        {
            System.Collections.Generic.List<int> slotlist = unitList[ii].SlotArray;
            for (int jj = 0; jj < slotlist.Count; jj++)
            {
                // Slot values of 0 or less are skipped, and a gem id with no FB_DiamondBase row
                // adds nothing. For example, gems of level 3 and 5 in two slots give a rate of 8.
                if (slotlist[jj] > 0)
                {
                    Shark.FB_DiamondBase diamondBase = FB_DiamondBaseProvider.Instance.GetDataById(slotlist[jj]);
                    if (diamondBase != null)
                    {
                        lv += diamondBase.DiamondLevel;
                    }
                }
            }
        }
        return this.SetCurRate(lv, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
