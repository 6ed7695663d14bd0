/*
 * Handles the level-2 password reply. It stores the force-cancel time when one is sent and opens
 * the password panel if asked, then always fires the panel update and reply events.
 */
using Shark;
using Games.GlobeDefine;

public class GC_Level2Pwd_RetHandler
{
    public static void Execute(object msg)
    {
        GC_Level2Pwd_Ret data = msg as GC_Level2Pwd_Ret;
        if (data == null)
        {
            return;
        }
        if (data.ForceCancelTimeSpecified)
        {
            GameManager.gameManager.PlayerDataPool.Level2PwdForceCancelTime = data.ForceCancelTime;
            // The panel can open only inside this branch, so ShowPanel has no effect unless a
            // force-cancel time is also present.
            if (data.ShowPanelSpecified && data.ShowPanel)
            {
                UIManager.ShowUI((int)EaseWindow.ER_Level2Pwd);
            }
        }
        CEventManager.Instance.FireEvent(
            EEventType.Event_UpdateLevel2PwdPanel);
        CEventManager.Instance.FireEvent(
            EEventType.Event_Level2PwdRet);
    }
}
