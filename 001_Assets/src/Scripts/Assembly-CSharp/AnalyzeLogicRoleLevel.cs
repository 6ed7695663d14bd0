/// <summary>
/// Measures the player's character level from AttrData against the chosen row's goal, passing the
/// goal number as the name argument for the row's text.
/// </summary>
public class AnalyzeLogicRoleLevel : AnalyzeLogic
{
    public AnalyzeLogicRoleLevel()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_RoleLevel);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        string result = string.Empty;
        int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        result = this.SetCurRate(curLevel, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
        return result;
    }
}
