/// <summary>
/// Counts the worn equipment pieces that meet the chosen row's minimum quality (parameter 0) and
/// minimum step (parameter 1), and measures that count against the row's goal. Equipment is first
/// gathered from EquipPack into a pooled list, which is recycled before returning.
/// </summary>
public class AnalyzeLogicEquipQualityStep : AnalyzeLogic
{
    public AnalyzeLogicEquipQualityStep()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_EquipQualityStep);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        string result = string.Empty;
        System.Collections.Generic.List<Games.Item.CItem> itemList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        System.Collections.Generic.List<Games.Item.CItem> equipList = MyListPool<Games.Item.CItem>.Get();
        for (int i = 0; i < itemList.Count; i++)
        {
            int igood = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(itemList[i].ItemGuid);
            // Only items whose component index from GetEquipComponetByGuId lies in 0 to 9 are
            // kept; any other result is skipped.
            if (igood >= 0 && igood <= 9)
            {
                equipList.Add(itemList[i]);
            }
        }
        equipList.Sort(delegate(Games.Item.CItem x, Games.Item.CItem y)
        {
            return this.AnalyzeEquipCompare(x, y);
        });
        this.CurStrengthenBaseData = vTargetBase;
        int curLevel = this.GetEquipCount(equipList, vTargetBase);
        this.CurRate = curLevel;
        System.Text.StringBuilder sb = MyStrBuilder.Get();
        sb.Append(curLevel);
        sb.Append("/");
        sb.Append(vTargetBase.GoalNum);
        this.StrProgress = sb.ToString();
        MyStrBuilder.Recycle(sb);
        this.ProgressFull = (curLevel >= vTargetBase.GoalNum);
        int countFull = 0;
        // Every row's goal is compared with the count made for vTargetBase's quality and step, not
        // with a count for that row's own parameters. With goals 2, 4, 6 and a count of 4, the
        // walk stops at 6.
        for (int j = 0; j < this.DataList.Count; j++)
        {
            if (this.DataList[j].GoalNum > curLevel)
            {
                break;
            }
            countFull++;
        }
        if (countFull == this.DataList.Count)
        {
            this.IsFull = true;
        }
        // The format arguments are the goal, the quality name for parameter 0, and the raw step
        // value from parameter 1.
        result = StrDictionary.GetClientDictionaryString(this.CurStrengthenBaseData.StrDictID, new object[]
        {
            this.CurStrengthenBaseData.GoalNum,
            Utils.GetQualityName(this.CurStrengthenBaseData.GetParamList(0)),
            this.CurStrengthenBaseData.GetParamList(1)
        });
        MyListPool<Games.Item.CItem>.Recycle(equipList);
        return result;
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
    /// <summary>
    /// Orders items by ascending quality for the sort above.
    /// </summary>
    public int AnalyzeEquipCompare(Games.Item.CItem x, Games.Item.CItem y)
    {
        return x.GetQuality() - y.GetQuality();
    }
    /// <summary>
    /// An item counts when both its quality and its step are at least the row's values. With
    /// parameters 4 and 3, items with quality/step 5/3, 4/2 and 3/5 give a count of 1.
    /// </summary>
    private int GetEquipCount(System.Collections.Generic.List<Games.Item.CItem> vEquipList, Shark.FB_StrengthenBase vTargetData)
    {
        int count = 0;
        for (int i = 0; i < vEquipList.Count; i++)
        {
            Games.Item.CItem tempData = vEquipList[i];
            if (vTargetData.GetParamList(0) <= tempData.GetQuality() && vTargetData.GetParamList(1) <= tempData.GetEquipStep())
            {
                count++;
            }
        }
        return count;
    }
}
