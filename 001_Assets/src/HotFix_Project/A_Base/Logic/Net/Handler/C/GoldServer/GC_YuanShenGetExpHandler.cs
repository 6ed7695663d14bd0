/*
 * Stores a new YuanShen experience total from the server and shows the gain over the previous
 * total.
 */
using System;

namespace Shark
{
    public class GC_YuanShenGetExpHandler
    {
        public static void Execute(object msg)
        {
            GC_YuanShenGetExp ret = msg as GC_YuanShenGetExp;
            if (ret == null)
            {
                return;
            }
            YuanShenData yuanShenData = GameManager.gameManager.PlayerDataPool.YuanShenData;
            // Read before SetYuanShenExp overwrites it; for example, an old total of 1000 and a
            // new one of 1250 give a gain of 250.
            long oldYuanShenExp = yuanShenData.YuanShenExp;
            yuanShenData.SetYuanShenExp(ret.Exp);
            long exp = ret.Exp - oldYuanShenExp;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpLabel);
            // Any type except DeathERR shows a money tip with the gain; DeathERR fires the exp
            // events only when the preference allows it.
            if (ret.Type != (byte)eYuanshenExpType.DeathERR)
            {
                MessageTipManager.ShowMoneyTips(StrDictionary.GetClientDictionaryString(194006), "gold_60", 7, exp);
            }
            else if (PlayerPreferenceData.IsShowYuanShenExp)
            {
                CEventManager.Instance.FireEvent<long, int>(EEventType.Event_ShowYuanShenExp, exp, ret.Type);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowYuanShenExpByMinute, exp);
            }
            
            GameManager.gameManager.UpAndRedPointManager.CheckYuanShenRedPoint();
        }
    }
}
