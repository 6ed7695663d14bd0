/*
 * Copies the MoBai flower and bomb counts from the server into PlayerDataPool and fires the
 * matching refresh events; Type picks flower, bomb or both.
 */
using System;
using Shark;

namespace Shark
{
    public class GC_MoBaiSkillCD_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_MoBaiSkillCD_Ret vMsg = msg as GC_MoBaiSkillCD_Ret;
            if (vMsg == null) return;
            switch (vMsg.Type)
            {
                // A single-kind update copies only its own count, so the other count keeps its
                // current value, and it also shows tip 2003126.
                case (int)EKingMoBaiType.EKingMoBai_Flower:
                    GameManager.gameManager.PlayerDataPool.FlowerCount = vMsg.FlowerCount;
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoBaiFlower);
                    MessageTipManager.ShowTips(2003126);
                    break;
                case (int)EKingMoBaiType.EKingMoBai_Bomb:
                    GameManager.gameManager.PlayerDataPool.BombCount = vMsg.BombCount;
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoBaiBomb);
                    MessageTipManager.ShowTips(2003126);
                    break;
                // Type 2 cannot equal either enum value, because duplicate case labels do not
                // compile. It copies both counts and fires both events without a tip, and unknown
                // types change nothing.
                case 2:
                    GameManager.gameManager.PlayerDataPool.FlowerCount = vMsg.FlowerCount;
                    GameManager.gameManager.PlayerDataPool.BombCount = vMsg.BombCount;
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoBaiFlower);
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoBaiBomb);
                    break;
            }
        }
    }
}
