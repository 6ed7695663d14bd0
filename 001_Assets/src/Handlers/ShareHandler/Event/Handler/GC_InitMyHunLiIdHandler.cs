/*
 * Replaces the player's HunLi state from a GC_InitMyHunLiId message. It sets the id and the
 * maximum people count, clears and refills the apply and BinKe lists, then fires five events so
 * panels, the red point and a position refresh.
 */
using Shark;
using System.Collections.Generic;

namespace Shark
{
    public class GC_InitMyHunLiIdHandler
    {
        public static void Execute(object msg)
        {
            GC_InitMyHunLiId init = msg as GC_InitMyHunLiId;
            if(init == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.MyHunLiId = init.HunLiId;
            GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum = init.MaxNum;
            // Clearing before AddRange makes each message a full replacement. Without it, a
            // repeated message would duplicate every entry.
            GameManager.gameManager.PlayerDataPool.MarryApplyList.Clear();
            GameManager.gameManager.PlayerDataPool.MarryBinKeList.Clear();
            GameManager.gameManager.PlayerDataPool.MarryBinKeList.AddRange(init.BinKeList);
            GameManager.gameManager.PlayerDataPool.MarryApplyList.AddRange(init.ApplyList);
            // The events fire only after both lists are refilled, so listeners read the finished
            // state.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateYaoQingBinKePanel);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBinKeGuanLiPanel);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateWedingPeopleMaxNum);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeJingXiXianGouYPos);
        }
    }
}
