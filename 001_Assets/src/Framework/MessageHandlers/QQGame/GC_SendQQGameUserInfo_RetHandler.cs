/*
 * Stores the QQ game user info from GC_SendQQGameUserInfo_Ret in the player data pool before
 * firing the user-info update and red-point check events, so listeners read the new data. It then
 * refreshes the main player's team info with false, which is skipped while there is no main
 * player.
 */
using Games.LogicObj;


namespace Shark
{
    public class GC_SendQQGameUserInfo_RetHandler
    {

        public static void Execute(object msg)
        {
            GC_SendQQGameUserInfo_Ret gcmsg = msg as GC_SendQQGameUserInfo_Ret;
            if (gcmsg == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.QQGameData.UpdateQQGameUserInfo(gcmsg);
            CEventManager.Instance.FireEvent(EEventType.Event_UpDateQQGameUserInfo);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckQQGameRedPoint);
            if (Singleton<ObjManager>.Instance.MainPlayer != null)
            {
                Singleton<ObjManager>.Instance.MainPlayer.UpdatePlayerTeamInfo(false);
            }
        }
    }
}
