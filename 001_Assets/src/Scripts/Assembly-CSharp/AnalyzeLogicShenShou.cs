/*
 * Yes/no check on the chosen row: it counts as done when the row's own ID is in CombatUpData's
 * finish list. The row's GoalNum is used as an FB_ShenShouBase id only for the displayed name.
 */
using Shark;
public class AnalyzeLogicShenShou : AnalyzeLogic
{
    public AnalyzeLogicShenShou()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_ShenShou);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        int curValue = 0;
        Shark.FB_ShenShouBase shenShouBase = FB_ShenShouBaseProvider.Instance.GetDataById(this.CurStrengthenBaseData.GoalNum);
        string name = string.Empty;
        if (shenShouBase != null)
        {
            name = shenShouBase.Name;
        }
        // When done, the rate is set to GoalNum so ProgressFull holds; otherwise it is 0.
        curValue = ((!GameManager.gameManager.PlayerDataPool.CombatUpData.GetFinishList().Contains(vTargetBase.ID))  ? 0 : this.CurStrengthenBaseData.GoalNum);
        return this.SetCurRate(curValue, name, false, null);
    }
}
