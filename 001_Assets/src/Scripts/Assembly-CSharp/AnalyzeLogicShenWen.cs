/*
 * Counts the player's equipped runes, plus the two special runes, whose item quality is at least
 * the chosen row's parameter 0, and measures that count against the row's goal. Rate, progress and
 * fullness are worked out here instead of in SetCurRate because each row needs its own count for
 * its own quality.
 */
using Shark;
public class AnalyzeLogicShenWen : AnalyzeLogic
{
    public AnalyzeLogicShenWen()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_ShenWen);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        string result = string.Empty;
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        RuneData data = GameManager.gameManager.PlayerDataPool.RuneData;
        System.Collections.Generic.List<Shark.SMDRuneDataUnit> runeList = data.EquipedRuneList;
        // The special runes are appended to the EquipedRuneList object itself, so they remain in
        // it after this call. The Contains check stops repeated calls from adding them again, and
        // null runes are never added.
        if (!runeList.Contains(data.SpecialRune1) && data.SpecialRune1 != null)
        {
            runeList.Add(data.SpecialRune1);
        }
        if (!runeList.Contains(data.SpecialRune2) && data.SpecialRune2 != null)
        {
            runeList.Add(data.SpecialRune2);
        }
        this.CurRate = this.GetRuneCount(runeList, vTargetBase);
        System.Text.StringBuilder sb = MyStrBuilder.Get();
        sb.Append(this.CurRate);
        sb.Append("/");
        sb.Append(vTargetBase.GoalNum);
        this.StrProgress = sb.ToString();
        MyStrBuilder.Recycle(sb);
        this.ProgressFull = (this.CurRate >= vTargetBase.GoalNum);
        int countFull = 0;
        // Each row is recounted with its own quality parameter. For example, a row needing 3 runes
        // of quality 4 passes only if three such runes exist, whatever the target row asks.
        for (int i = 0; i < this.DataList.Count; i++)
        {
            Shark.FB_StrengthenBase tempData = this.DataList[i];
            int temp = this.GetRuneCount(runeList, tempData);
            if (tempData.GoalNum > temp)
            {
                break;
            }
            countFull++;
        }
        // The loop does not reassign CurStrengthenBaseData, so both branches format with
        // vTargetBase's goal and quality name.
        if (countFull == this.DataList.Count)
        {
            this.IsFull = true;
            result = StrDictionary.GetClientDictionaryString(this.CurStrengthenBaseData.StrDictID, new object[]
            {
                this.CurStrengthenBaseData.GoalNum,
                Utils.GetQualityName(this.CurStrengthenBaseData.GetParamList(0))
            });
        }
        else
        {
            result = StrDictionary.GetClientDictionaryString(vTargetBase.StrDictID, new object[]
            {
                vTargetBase.GoalNum,
                Utils.GetQualityName(vTargetBase.GetParamList(0))
            });
        }
        return result;
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
    /// <summary>
    /// Runes with Id 0 or less, or with no FB_CommonItem row, are not counted. Qualities 2, 4 and 5
    /// against a minimum of 4 give 2.
    /// </summary>
    private int GetRuneCount(System.Collections.Generic.List<Shark.SMDRuneDataUnit> vRuneList, Shark.FB_StrengthenBase vData)
    {
        int count = 0;
        for (int i = 0; i < vRuneList.Count; i++)
        {
            Shark.SMDRuneDataUnit tempData = vRuneList[i];
            if (tempData.Id > 0)
            {
                Shark.FB_CommonItem itemBase = FB_CommonItemProvider.Instance.GetDataById(tempData.Id);
                if (itemBase != null && itemBase.Quality >= vData.GetParamList(0))
                {
                    count++;
                }
            }
        }
        return count;
    }
}
