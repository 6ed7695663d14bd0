/// <summary>
/// Measures the highest blood level reported by TheDestinyManager against the chosen row's goal,
/// showing the goal number as the name.
/// </summary>
public class AnalyzeLogicBloodLevel : AnalyzeLogic
{
    public AnalyzeLogicBloodLevel()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_BloodLevel);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int lv = GameManager.gameManager.TheDestinyManager.GetBloodMaxLevel();
        return this.SetCurRate(lv, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
    }
}
