/*
 * Fires Event_UpdateEnjoyGiftInfo for a VIP enjoy-gift reply without reading the message itself.
 */
using Shark;
using UnityEngine;
using UnityEngine.UI;

namespace Shark
{
    public class GC_GetVipEnjoyGift_Ret_Handler
    {
        public static void Execute(object msg)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateEnjoyGiftInfo);
        }
    }
}
