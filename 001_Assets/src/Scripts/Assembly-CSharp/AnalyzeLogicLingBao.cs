/// <summary>
/// Measures how many entries the player's LingBaoList holds against the chosen row's goal.
/// </summary>
public class AnalyzeLogicLingBao : AnalyzeLogic
{
    public AnalyzeLogicLingBao()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_LingBao);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int curValue = 0;
        System.Collections.Generic.List<Shark.SMDLingBaoUnit> lingBaoList = GameManager.gameManager.PlayerDataPool.LingBaoData.LingBaoList;
        // A missing list counts as 0 instead of throwing.
        if (lingBaoList != null)
        {
            curValue = lingBaoList.Count;
        }
        return this.SetCurRate(curValue, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
}
