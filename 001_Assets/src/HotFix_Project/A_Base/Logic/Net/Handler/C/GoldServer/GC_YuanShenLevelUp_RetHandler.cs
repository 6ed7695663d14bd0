/*
 * Applies a YuanShen level-up reply: it stores the level and experience, then a chain of events
 * and checks refreshes HuaShen info, the exp display, ShenShi points and missions.
 */
namespace Shark
{
    public class GC_YuanShenLevelUp_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_YuanShenLevelUp_Ret ret = msg as GC_YuanShenLevelUp_Ret;
            if (ret == null)
            {
                return;
            }
            YuanShenData yuanShenData = GameManager.gameManager.PlayerDataPool.YuanShenData;
            // Captured before SetYuanShenLevel, so a first level-up from zero or less can announce
            // the YuanShen opening.
            int oldYuanShenLevel = yuanShenData.YuanShenLevel;
            yuanShenData.SetYuanShenLevel(ret.Level);
            yuanShenData.SetYuanShenExp(ret.Exp);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateHuaShenInfo, false);
            if (oldYuanShenLevel <= 0)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_YuanShenOpen, ret.Level);
            }
            GameManager.gameManager.UpAndRedPointManager.CheckYuanShenRedPoint();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpLabel);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob7RedPoint);
            // Reaching level 1 turns on the exp display preference, which the exp handler checks
            // for DeathERR gains.
            switch (ret.Level)
            {
                case 1:
                    PlayerPreferenceData.IsShowYuanShenExp = true;
                    CEventManager.Instance.FireEvent(EEventType.Event_ChangePanelShow);
                    break;
            }
            // ShenShi points are refreshed after the new level is stored; the reset event fires
            // with false here, where a real reset passes true.
            GameManager.gameManager.PlayerDataPool.ShenShiData.UpdateShenShiPoint();
            CEventManager.Instance.FireEvent(EEventType.Event_ShenShiReset, false);
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShiRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeExpBar);
            GameManager.gameManager.MissionManager.OnYuanShenLevelUp();
        }
    }
}
