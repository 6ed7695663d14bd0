/// <summary>
/// Measures entry 1 of the player's GodEngineryLvl list against the chosen row's goal.
/// </summary>
public class AnalyzeLogicShenBing : AnalyzeLogic
{
    public AnalyzeLogicShenBing()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_GongJiShenBing);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        System.Collections.Generic.List<int> List = GameManager.gameManager.PlayerDataPool.GodEngineryLvl;
        // The list needs at least two entries, or the indexer throws.
        return this.SetCurRate(List[1], vTargetBase.GoalNum.ToString(), true, null);
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
