/// <summary>
/// Copies the BaoLun money, used-draw and total-draw counts from the server message into the player
/// data pool, then fires one event so open panels redraw; the lucky count is left as it was.
/// </summary>
public class GC_AddBaoLunTotalYuanBaoNum_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddBaoLunTotalYuanBaoNum data = msg as Shark.GC_AddBaoLunTotalYuanBaoNum;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunMoneyNum = data.MoneyNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum = data.DrawUseNum;
        GameManager.gameManager.PlayerDataPool.ZhuTianBaoTotalDrawNum = data.TotalDrawNum;
        CEventManager.Instance.FireEvent(EEventType.Event_ZhuTianBaoLunUpdateMoneyAndDrawCount);
    }
}
