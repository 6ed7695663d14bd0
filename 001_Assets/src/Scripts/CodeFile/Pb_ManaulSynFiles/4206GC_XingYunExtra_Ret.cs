/// <summary>
/// Updates XingYun data after an extra roll. It stores the extra data, sometimes the bless event,
/// the current lucky value and the extra count, then fires the extra-data and roll-draw events.
/// </summary>
public class GC_XingYunExtra_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_XingYunExtra_Ret GC_XingYunExtra_Ret = msg as Shark.GC_XingYunExtra_Ret;
        if (GC_XingYunExtra_Ret == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.XingyunData.SetExtraData(GC_XingYunExtra_Ret.XingYunExtraData);

        // The bless event is stored only when the extra count is 1 or lower, so a count of 2 skips
        // it.
        if (GC_XingYunExtra_Ret.XingYunExtraCount <= 1)
        {
            GameManager.gameManager.PlayerDataPool.XingyunData.SetBuffEvent(GC_XingYunExtra_Ret.XingYunBlessEvent);
        }

        GameManager.gameManager.PlayerDataPool.XingyunData.GetCurLuckyValue(GC_XingYunExtra_Ret.XingYunCurLuckyValue);

        GameManager.gameManager.PlayerDataPool.XingyunData.GetExtraCount(GC_XingYunExtra_Ret.XingYunExtraCount);
        CEventManager.Instance.FireEvent(EEventType.Event_XingYunExtraData,null);
        CEventManager.Instance.FireEvent(EEventType.Event_XingYunRollDraw, null);
    }
}
