/// <summary>
/// Measures the player's YuanShenLevel against the chosen row's goal through SetCurRate, showing
/// the goal number as the name.
/// </summary>
public class AnalyzeLogicHuaShenLevel : AnalyzeLogic
{
    public AnalyzeLogicHuaShenLevel()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_HuaShenLevel);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int lv = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
        return this.SetCurRate(lv, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
}
