/// <summary>
/// Stores the result of a draw: the counters and the personal notice list are overwritten from
/// BaoLunData, new global notices are appended to the stored list, and the panel event fires with
/// true.
/// </summary>
public class GC_BaoLunLuckyDraw_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_BaoLunLuckyDraw data = msg as Shark.GC_BaoLunLuckyDraw;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunMoneyNum = data.BaoLunData.MoneyNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum = data.BaoLunData.DrawUseNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum = data.BaoLunData.nLuckyNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoTotalDrawNum = data.BaoLunData.TotalDrawNum;
        // An empty addGlobalList skips the AddRange, so the stored global notices stay as they
        // were.
        if (data.addGlobalList.Count > 0)
            GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunAllNotice
                .AddRange(data.addGlobalList);
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunPersonNotice = data.BaoLunData.PersonNoticeList;
        CEventManager.Instance.FireEvent(EEventType.Event_ZhuTianBaoLunUpdatePanelAfterBuy,true);
    }
}
