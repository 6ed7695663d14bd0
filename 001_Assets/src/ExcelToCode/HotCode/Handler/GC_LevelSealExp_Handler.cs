/*
 * Applies blessing experience sent by the server, each field only when it is marked as specified.
 * It then fires the blessing red-point events and asks the red-point manager to recheck.
 */
using Shark;
using Games.GlobeDefine;

public class GC_LevelSealExp_Handler
{
    public static void Execute(object msg)
    {
        GC_LevelSealExp data = msg as GC_LevelSealExp;
        if (null == data)
        {
            return;
        }

        // The level is captured before any update so listeners can compare the old level with the
        // new one.
        int oldLev = GameManager.gameManager.PlayerDataPool.BlessingLevel;

        bool isLevel = false;

        if (data.StoreExpSpecified)
        {
            GameManager.gameManager.PlayerDataPool.BlessingExp = data.StoreExp;
        }
        if (data.ExpSpecified)
        {
            // Level is applied only when Exp is also present; a Level sent without Exp is ignored.
            if (data.LevelSpecified)
            {
                // A level-up is flagged only when the new level is strictly higher: going from 5
                // to 6 gives true, while receiving 6 again gives false.
                if (GameManager.gameManager.PlayerDataPool.BlessingLevel < data.Level)
                {
                    isLevel = true;
                }
                GameManager.gameManager.PlayerDataPool.BlessingLevel = data.Level;
            }
            GameManager.gameManager.PlayerDataPool.curBlessingExp = data.Exp;
            CEventManager.Instance.FireEvent<long,bool,int>(EEventType.Event_Blessing, data.Exp,isLevel, oldLev);
            CEventManager.Instance.FireEvent(EEventType.Event_BlessingTips);
            CEventManager.Instance.FireEvent(EEventType.Event_BlessingRed);
        }


        CEventManager.Instance.FireEvent(EEventType.Event_ExpBlessingRedPoint);

        CEventManager.Instance.FireEvent(EEventType.Event_MainBlessingRed);

        CEventManager.Instance.FireEvent(EEventType.Event_BlessingRoleRed); //主角面板红点

        GameManager.gameManager.UpAndRedPointManager.CheckExpblessing();



    }
}
