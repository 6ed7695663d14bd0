/*
 * Handles the level-reward open request and refreshes the activity menu whether or not the panel
 * opens.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_OpenLevelRewardHandler
{
    public static void Execute(object msg)
    {
        GC_OpenLevelReward _Ret = msg as GC_OpenLevelReward;

        if (_Ret == null)
        {
            return;
        }
        if (_Ret.ShowPanel)
        {
            
            // The panel opens now only if UI 234 is not open and the offline UI is not flagged to
            // show; otherwise only bShowLevelRewardUI is set.
            if (UIManager.GetUIByUIInfo(234) == null && !_Ret.ShowOfflineUI)
            {
                UIManager.ShowUI(505);
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.bShowLevelRewardUI = true;
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);


    }
}
