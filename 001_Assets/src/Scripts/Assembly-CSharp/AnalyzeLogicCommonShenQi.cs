/*
 * Yes/no check tied to a destiny entry. The chosen row's GoalNum is both the natal key whose
 * nonzero level decides ProgressFull and the FB_DestinyBase id that supplies the displayed name.
 * CurRate is not changed here.
 */
using Shark;
public class AnalyzeLogicCommonShenQi : AnalyzeLogic
{
    public AnalyzeLogicCommonShenQi()
    {
        this.InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_CommonShenQi);
    }
    public override string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        string result = string.Empty;
        base.GetCurRate(null);
        this.CurStrengthenBaseData = vTargetBase;
        bool natalFinish = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(this.CurStrengthenBaseData.GoalNum) != 0;
        this.ProgressFull = natalFinish;
        this.StrProgress = ((!natalFinish)  ? "0/1" : "1/1");
        Shark.FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(this.CurStrengthenBaseData.GoalNum);
        int countFull = 0;
        // Fullness here uses artifact activation, not a numeric goal. Each row's GoalNum is passed
        // to IsArtifactActivated, and the walk stops at the first inactive one, leaving that row
        // in CurStrengthenBaseData.
        for (int i = 0; i < this.DataList.Count; i++)
        {
            Shark.FB_StrengthenBase tempData = this.DataList[i];
            this.CurStrengthenBaseData = tempData;
            if (!GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(tempData.GoalNum))
            {
                break;
            }
            countFull++;
        }
        if (countFull == this.DataList.Count)
        {
            this.IsFull = true;
            // With no FB_DestinyBase row for the goal, the result stays an empty string in both
            // branches.
            if (destinyBase != null)
            {
                result = StrDictionary.GetClientDictionaryString(this.CurStrengthenBaseData.StrDictID, new object[]
                {
                    destinyBase.Name
                });
            }
        }
        else if (destinyBase != null)
        {
            result = StrDictionary.GetClientDictionaryString(vTargetBase.StrDictID, new object[]
            {
                destinyBase.Name
            });
        }
        return result;
    }
}
