/// <summary>
/// Measures the total combat power that JieYuanData reports for its equipment against the chosen
/// row's goal, with the goal number shown as the name.
/// </summary>
public class AnalyzeLogicJieYuanCombatPower : AnalyzeLogic
{
    public AnalyzeLogicJieYuanCombatPower()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_JieYuanCombatPower);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int curValue = GameManager.gameManager.PlayerDataPool.JieYuanData.GetTotalCombatPowerByEquip();
        return this.SetCurRate(curValue, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
}
