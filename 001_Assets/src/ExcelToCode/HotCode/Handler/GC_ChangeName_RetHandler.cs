/*
 * Applies a confirmed name change to the main player. It stores the new name, copies it into the
 * team member record when the player is in a team, and redraws the player's name board and that of
 * each companion object present. It then fires the change event, closes the set-name window, shows
 * tip 48101 and records an SDK event. If the main player object does not exist, the reply is
 * dropped and nothing is stored.
 */
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;


public class GC_ChangeName_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeName_Ret data = msg as GC_ChangeName_Ret;
        if (null == data)
        {
            return;
        }
        Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
        if (null == mainPlayer)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName = data.Name;

        if (mainPlayer.IsInTeam())
        {
            TeamMemberUnit member = GameManager.gameManager.TeamManager.GetMemberByGuid(mainPlayer.GUID);
            if (member != null)
            {
                member.Name = data.Name;
            }
        }

        // Companion objects carry their own name boards, so each one that exists is refreshed as
        // well.
        mainPlayer.ShowNameBoard();
        if (mainPlayer.StarSoulObj != null)
        {
            mainPlayer.StarSoulObj.ShowNameBoard();
        }

        if (mainPlayer.WarPetObj != null)
        {
            mainPlayer.WarPetObj.ShowNameBoard();
        }

        if (mainPlayer.MaiDianStarSoulObj != null)
        {
            mainPlayer.MaiDianStarSoulObj.ShowNameBoard();
        }
        if (mainPlayer.MaiDianStarSoulObj2 != null)
        {
            mainPlayer.MaiDianStarSoulObj2.ShowNameBoard();
        }

        CEventManager.Instance.FireEvent(EEventType.Event_OnChangeName);
        UIManager.CloseUI((int)EaseWindow.EW_SetName);
        MessageTipManager.ShowTips(48101);

        SdkEvent.Dot("EVENT_ROLENAME_CHANGE");
    }
}
