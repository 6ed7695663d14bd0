/// <summary>
/// Uses the player's current MissionSectionId as the rate against the chosen row's goal, so the
/// goal counts as met once the id reaches it. The goal number is shown as the name.
/// </summary>
public class AnalyzeLogicSection : AnalyzeLogic
{
    public AnalyzeLogicSection()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_Section);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        string result = string.Empty;
        this.CurStrengthenBaseData = vTargetBase;
        int curLevel = GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionId;
        result = this.SetCurRate(curLevel, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
        return result;
    }
}
