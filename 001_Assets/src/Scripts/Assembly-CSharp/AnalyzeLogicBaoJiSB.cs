/// <summary>
/// Measures entry 2 of the player's GodEngineryLvl list against the chosen row's goal, using the
/// goal number itself as the name argument.
/// </summary>
public class AnalyzeLogicBaoJiSB : AnalyzeLogic
{
    public AnalyzeLogicBaoJiSB()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_BaoJiShenBing);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        System.Collections.Generic.List<int> List = GameManager.gameManager.PlayerDataPool.GodEngineryLvl;
        // The list needs at least three entries, or the indexer throws.
        return this.SetCurRate(List[2], vTargetBase.GoalNum.ToString(), true, null);
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
