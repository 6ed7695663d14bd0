/// <summary>
/// Loads the full BaoLun data: the counters and both notice lists are assigned straight from the
/// message, replacing what was stored, and the panel event fires with false where the draw handler
/// passes true.
/// </summary>
public class GC_GetBaoLunData_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_GetBaoLunData data = msg as Shark.GC_GetBaoLunData;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunMoneyNum = data.BaoLunData.MoneyNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum = data.BaoLunData.DrawUseNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum = data.BaoLunData.nLuckyNum;
        // Unlike the draw result, here the global notices are replaced rather than appended to.
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunAllNotice = data.GlobalNoticeList;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunPersonNotice = data.BaoLunData.PersonNoticeList;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoTotalDrawNum = data.BaoLunData.TotalDrawNum;
        CEventManager.Instance.FireEvent(EEventType.Event_ZhuTianBaoLunUpdatePanelAfterBuy,false);
    }
}
