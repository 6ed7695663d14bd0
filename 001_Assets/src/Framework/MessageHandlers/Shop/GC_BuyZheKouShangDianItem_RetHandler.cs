/*
 * Upserts the bought item unit into ZheKouShangDianData by Id. The first entry with a matching Id
 * is replaced; otherwise the unit is appended, so each purchase adds at most one entry. The
 * success and recommendation-state events follow, carrying the unit's Id.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_BuyZheKouShangDianItem_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_BuyZheKouShangDianItem_Ret gcmsg = msg as GC_BuyZheKouShangDianItem_Ret;
            if (gcmsg == null)
            {
                return;
            }
            bool exist = false;
            for (int index = 0;
                index < GameManager.gameManager.PlayerDataPool.ZheKouShangDianData.Count;
                ++index)
            {   //更新数据
                // The break stops at the first match, so only one entry per Id is overwritten even
                // if duplicates exist.
                if (GameManager.gameManager.PlayerDataPool.ZheKouShangDianData[index].Id == gcmsg.Unit.Id)
                {
                    exist = true;
                    GameManager.gameManager.PlayerDataPool.ZheKouShangDianData[index] = gcmsg.Unit;
                    break;
                }
            }
            //还不存在直接添加
            if (!exist)
            {
                GameManager.gameManager.PlayerDataPool.ZheKouShangDianData.Add(gcmsg.Unit);
            }
            CEventManager.Instance.FireEvent<int>(EEventType.Event_BuyItemSuccess, gcmsg.Unit.Id);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckTuiJianStateAfterBuyItem);
        }
    }
}
