/// <summary>
/// Adds up the StartCount of every worn equipment piece and measures the total against the chosen
/// row's goal.
/// </summary>
public class AnalyzeLogicEquipStar : AnalyzeLogic
{
    public AnalyzeLogicEquipStar()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_EquipStar);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        System.Collections.Generic.List<Games.Item.CItem> itemList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        System.Collections.Generic.List<Games.Item.CItem> equipList = MyListPool<Games.Item.CItem>.Get();
        for (int i = 0; i < itemList.Count; i++)
        {
            int igood = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(itemList[i].ItemGuid);
            // Only items whose component index lies in 0 to 9 contribute to the sum.
            if (igood >= 0 && igood <= 9)
            {
                equipList.Add(itemList[i]);
            }
        }
        int curValue = 0;
        for (int j = 0; j < equipList.Count; j++)
        {
            curValue += equipList[j].StartCount;
        }
        // The pooled list is returned before SetCurRate because only the sum is needed from here
        // on. For example, pieces with 2, 0 and 5 give a rate of 7.
        MyListPool<Games.Item.CItem>.Recycle(equipList);
        this.CurStrengthenBaseData = vTargetBase;
        return this.SetCurRate(curValue, vTargetBase.GoalNum + string.Empty, true, null);
    }
    public override bool IsDone()
    {
        return base.IsDone();
    }
}
