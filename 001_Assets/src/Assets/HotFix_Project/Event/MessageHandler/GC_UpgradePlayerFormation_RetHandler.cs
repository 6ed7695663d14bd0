/*
 * Handles the formation upgrade reply. Results 1, 56, 60 and 63 each show a tip, and 56 casts
 * MoneyType to MONEYTYPE to name the currency in the tip. On Result 0 it plays a sound, raises the
 * stored formation level, fires Event_ShowFormation with the index and rechecks formation red
 * points.
 */
using Shark;

public class GC_UpgradePlayerFormation_RetHandler {
    public static void Execute(object msg) {
        GC_UpgradePlayerFormation_Ret data = (msg as GC_UpgradePlayerFormation_Ret);
        if (data == null)
            return;

        if (data.Result == 1)
            MessageTipManager.ShowTips(2003096);
        if (data.Result == 60)//没有帮派
            MessageTipManager.ShowTips(3536);
        if (data.Result == 63)//帮派等级不够
            MessageTipManager.ShowTips(3537);
        if (data.Result == 56)//缺少货币
            MessageTipManager.ShowTips(3535, Utils.GetMoneyName((MONEYTYPE)data.MoneyType));
        if (data.Result == 0) {
            //升级成功
            MessageTipManager.ShowTips(2003097);
            GameManager.gameManager.SoundManager.PlaySoundEffect(21038);
            // The level is raised locally by one rather than read from the reply. For example, a
            // stored 3 at FormationIndex becomes 4.
            GameManager.gameManager.PlayerDataPool.GuildFormationList[data.FormationIndex] += 1;
            CEventManager.Instance.FireEvent(EEventType.Event_ShowFormation, data.FormationIndex);
            GameManager.gameManager.UpAndRedPointManager.CheckZhanZhen();
        }
    }
}
