/*
 * When a kick message arrives while the TCP flag is set, logs the server's reason and passes it to
 * the disconnect handler; otherwise it does nothing.
 */
using Shark;

/// <summary>
///  //接收 to client 被服务端踢下线
/// </summary>
public class GC_KickMe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_KickMe_Ret retMessage = msg as GC_KickMe_Ret;
        if (retMessage != null && GfxLogicBrige.Instance.UseTcp == true)
        {
            LogModule.WarningLog("Kick Me:" + retMessage.reason);
            NetWorkHelper.Instance.m_ActOnDisConnect(retMessage.reason);
        }
    }
}
