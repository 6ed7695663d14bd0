/// <summary>
/// Measures the player's LingGangLevel against the chosen row's goal through SetCurRate, showing
/// the goal number as the name.
/// </summary>
public class AnalyzeLogicLingGang : AnalyzeLogic
{
    public AnalyzeLogicLingGang()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_LingGang);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int curValue = GameManager.gameManager.PlayerDataPool.LingGangData.LingGangLevel;
        return this.SetCurRate(curValue, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
}
