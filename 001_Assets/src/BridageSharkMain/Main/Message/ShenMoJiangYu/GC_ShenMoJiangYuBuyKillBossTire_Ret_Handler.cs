/*
 * Shows a tip for the result of a purchase reply and, on success, fires events that refresh the
 * buy count UI and the boss info.
 */
using Shark;

public class GC_ShenMoJiangYuBuyKillBossTire_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_ShenMoJiangYuBuyKillBossTire_Ret vMsg = msg as GC_ShenMoJiangYuBuyKillBossTire_Ret;

        if (null == vMsg)
        {
            return;
        }

        if (vMsg.IsSuccess)//购买成功
        {
            // Tip text comes from the client string dictionary: id 26814 is used on success and
            // 26807 on failure.
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(26814));
            CEventManager.Instance.FireEvent(EEventType.Event_InitShenMoJiangYuBuyCountUI);
            CEventManager.Instance.FireEvent(EEventType.Event_InitBossInfo);//设置页面左下角的破阵符数量

        }
        else//购买失败
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(26807));
        }
    }
}
