/// <summary>
/// Sums the per-slot values in EquipStrengthenLvl and measures the total against the chosen row's
/// goal.
/// </summary>
public class AnalyzeLogicQiangHua : AnalyzeLogic
{
    public AnalyzeLogicQiangHua()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_QiangHua);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        System.Collections.Generic.List<int> lvlList = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl;
        int lvl = 0;
        for (int i = 0; i < lvlList.Count; i++)
        {
            // Negative entries are left out, so values 3, -1 and 5 give 8.
            if (lvlList[i] >= 0)
            {
                lvl += lvlList[i];
            }
        }
        return this.SetCurRate(lvl, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
