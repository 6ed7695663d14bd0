/// <summary>
/// Measures the wing's WingBigLevel, taken as an int, against the chosen row's goal, naming the
/// goal with Utils.GetStepName.
/// </summary>
public class AnalyzeLogicChiBang : AnalyzeLogic
{
    public AnalyzeLogicChiBang()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_ChiBang);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        string strName = string.Empty;
        this.CurStrengthenBaseData = vTargetBase;
        Shark.eWingBigLevel bigLv = GameManager.gameManager.PlayerDataPool.WingData.WingBigLevel;
        strName = Utils.GetStepName(vTargetBase.GoalNum, false);
        // The enum's numeric value is compared directly with GoalNum in SetCurRate.
        return this.SetCurRate((int)bigLv, strName, true, null);
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
