/// <summary>
/// Measures the player's change-job progress against the chosen row. It works out rate, progress
/// and fullness itself instead of calling SetCurRate, so the numbers can be long and formatted with
/// Utils.GetBigValueString.
/// </summary>
public class AnalyzeLogicChangeJob : AnalyzeLogic
{
    public AnalyzeLogicChangeJob()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_ChangeJob);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate(null);
        string result = string.Empty;
        this.CurStrengthenBaseData = vTargetBase;
        long curValue = -1L;
        // The level counts in full only when ProcessingChangeJobStage is 2147483647; otherwise one
        // is taken off, and the result is clamped at 0. Level 3 gives 2 in any other stage and 3
        // in that stage, and level 0 gives 0.
        if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage == 2147483647)
        {
            curValue = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        }
        else
        {
            curValue = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel - 1L;
        }
        if (curValue < 0L)
        {
            curValue = 0L;
        }
        string strCurValue = Utils.GetBigValueString(curValue);
        string strName = Utils.GetBigValueString((long)vTargetBase.GoalNum);
        this.CurRate = (int)curValue;
        System.Text.StringBuilder sb = MyStrBuilder.Get();
        sb.Append(strCurValue);
        sb.Append("/");
        sb.Append(strName);
        this.StrProgress = sb.ToString();
        MyStrBuilder.Recycle(sb);
        this.ProgressFull = (curValue >= (long)vTargetBase.GoalNum);
        int countFull = 0;
        // The loop leaves CurStrengthenBaseData on the last row it visited: the first unreached
        // row, or the final row when all are reached. After this call it therefore no longer
        // points at vTargetBase.
        for (int i = 0; i < this.DataList.Count; i++)
        {
            Shark.FB_StrengthenBase tempData = this.DataList[i];
            this.CurStrengthenBaseData = tempData;
            if (tempData.GoalNum > this.CurRate)
            {
                break;
            }
            countFull++;
        }
        // When every row is reached, the text comes from that final row's dictionary id but is
        // still formatted with the target's goal.
        if (countFull == this.DataList.Count)
        {
            this.IsFull = true;
            result = StrDictionary.GetClientDictionaryString(this.CurStrengthenBaseData.StrDictID, new object[]
            {
                strName
            });
        }
        else
        {
            result = StrDictionary.GetClientDictionaryString(vTargetBase.StrDictID, new object[]
            {
                strName
            });
        }
        return result;
    }
}
