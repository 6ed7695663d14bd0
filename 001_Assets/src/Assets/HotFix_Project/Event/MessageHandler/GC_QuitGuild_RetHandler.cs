/// <summary>
/// Fires Event_QuitGuild with the Result. It then refreshes the honor guild title when the player
/// data pool exists, regardless of Result. The stored guild ID is not touched here.
/// </summary>
public class GC_QuitGuild_RetHandler
{
    /// <summary>
    /// 请求退出帮派   
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_QuitGuild_Ret data = (msg as Shark.GC_QuitGuild_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_QuitGuild, data.Result);
        if(GameManager.gameManager.PlayerDataPool != null)
            GameManager.gameManager.PlayerDataPool.HonorData.UpdateGuildTile();
    }
}
