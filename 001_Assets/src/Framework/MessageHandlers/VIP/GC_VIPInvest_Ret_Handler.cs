/*
 * Stores the VIP invest data first, then fires a panel event chosen by OptType; values 2 and
 * above, or any unknown value, fire none. The ChongZho red-point check runs for every valid
 * message.
 */
namespace Shark
{
    public class GC_VIPInvest_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_VIPInvest_Ret gcmsg = msg as GC_VIPInvest_Ret;
            if (gcmsg == null)
            {
                return;
            }

            GameManager.gameManager.PlayerDataPool.UpdateVIPInvestData(gcmsg);
            switch (gcmsg.OptType)
            {
                case 0://购买
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateVIPInvestByBuy);
                    break;
                case 1://领取
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateVIPInvestByGet);
                    break;
                case 2://激活
                    break;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        }
    }
}
