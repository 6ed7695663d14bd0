/*
 * Yes/no check on one blood entry. The row's GoalNum is used as an FB_DestinyBloodBase id, which
 * supplies both the displayed name and the entry whose level is checked.
 */
using Shark;
public class AnalyzeLogicBloodMix : AnalyzeLogic
{
    public AnalyzeLogicBloodMix()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_BloodMix);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int curValue = 0;
        Shark.FB_DestinyBloodBase bloodBase = FB_DestinyBloodBaseProvider.Instance.GetDataById(this.CurStrengthenBaseData.GoalNum);
        string name = string.Empty;
        if (bloodBase != null)
        {
            name = bloodBase.Name;
        }
        // A nonzero level makes the rate equal GoalNum, so ProgressFull is true; otherwise the
        // rate is 0, which falls short of any positive goal.
        curValue = ((GameManager.gameManager.TheDestinyManager.GetBloodData(this.CurStrengthenBaseData.GoalNum).Level != 0)  ? this.CurStrengthenBaseData.GoalNum : 0);
        return this.SetCurRate(curValue, name, false, null);
    }
}
