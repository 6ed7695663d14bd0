/*
 * Counts the owned skills whose FB_SkillEx row is marked IsShenTong and measures that count
 * against the chosen row's goal.
 */
using Shark;
public class AnalyzeLogicSkill : AnalyzeLogic
{
    public AnalyzeLogicSkill()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_Skill);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        string result = string.Empty;
        this.CurStrengthenBaseData = vTargetBase;
        System.Collections.Generic.List<Shark.FB_SkillEx> shenTongList = MyListPool<Shark.FB_SkillEx>.Get();
        Games.SkillModle.OwnSkillData[] ownSkillData = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
        for (int i = 0; i < ownSkillData.Length; i++)
        {
            // Skills without an FB_SkillEx row are skipped. The pooled list only collects matches,
            // and its Count becomes the rate, so three such skills against a goal of 5 show 3/5.
            Shark.FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(ownSkillData[i].SkillId);
            if (skillEx != null && skillEx.IsShenTong)
            {
                shenTongList.Add(skillEx);
            }
        }
        result = this.SetCurRate(shenTongList.Count, this.CurStrengthenBaseData.GoalNum + string.Empty, true, null);
        return result;
    }
}
