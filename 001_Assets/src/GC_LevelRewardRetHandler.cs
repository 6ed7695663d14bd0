/*
 * Refreshes the activity menu when a level-reward reply arrives; the message serves only as a
 * signal.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_LevelRewardRetHandler
{
    public static void Execute(object msg)
    {
        GC_LevelRewardRet _Ret = msg as GC_LevelRewardRet;

        if (_Ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
    }
}
