/*
 * Stores the unlocked or levelled entry sent by the server in the card-expansion data, then fires
 * six refresh events; the first three carry the entry's TabId.
 */
using MessageSvrDefine_Imp_Client;
using Shark;

public class GC_XianYuZhiYiUnlockOrLevel_Handler
{
    public static void Execute(object msg)
    {
        GC_XianYuZhiYiUnlockOrLevel _Ret = msg as GC_XianYuZhiYiUnlockOrLevel;

        if (_Ret == null)
        {
            return;
        }
        // The data is stored before any event fires, so listeners that read CardExpandData see the
        // new entry.
        GameManager.gameManager.PlayerDataPool.CardExpandData.SetSMDXianYuZhiYiData(_Ret.XianYuZhiYiData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLockExpandPanel, _Ret.XianYuZhiYiData.TabId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateUnLockExpandPanel, _Ret.XianYuZhiYiData.TabId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLockExpandItem, _Ret.XianYuZhiYiData.TabId, true);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardExpanedTabRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardExpanedMoney);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);

    }
}
