/*
 * Looks up the function row named by the message and refreshes the activity menu when it is row
 * 522, or when it is an activity showing the new icon whose mission flag, in range 400–799, is
 * set.
 */
using Shark;
using MessageSvrDefine_Imp_Client;

public class GC_ShowNewIconHnadler
{
    public static void Execute(object msg)
    {
        GC_ShowNewIcon _Ret = msg as GC_ShowNewIcon;

        if (_Ret == null)
        {
            return;
        }
        FB_FunctionBase tab = Shark.FB_FunctionBaseProvider.Instance.GetDataById(_Ret.FunctionBaseId);
        if (tab == null)
        {
            return;
        }
        if (tab.ID == 522)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
        }
        // Both checks can pass for the same row, which fires the refresh event twice.
        if (tab.MFId >= 400 && tab.MFId <= 799)
        {
            if (tab.IsShowNewIcon && tab.IsActivity && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)tab.MFId))
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
            }
        }
        
    }
}
