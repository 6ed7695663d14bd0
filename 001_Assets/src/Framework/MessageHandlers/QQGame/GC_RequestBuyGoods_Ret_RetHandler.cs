/*
 * Takes the GoodsParam from a GC_RequestBuyGoods_Ret reply, logs it, and passes it unchanged to
 * QQGameWebSocket.Req_pay. Messages of any other type do nothing.
 */
namespace Shark
{
    public class GC_RequestBuyGoods_Ret_RetHandler
    {

        public static void Execute(object msg)
        {
            GC_RequestBuyGoods_Ret gcmsg = msg as GC_RequestBuyGoods_Ret;
            if (gcmsg == null)
            {
                return;
            }
            LogModule.DebugLog("GC_RequestBuyGoods_Ret: " + gcmsg.GoodsParam);
            QQGameWebSocket.Instance.Req_pay(gcmsg.GoodsParam);
        }
    }
}
