/*
 * Applies a ZhuanJing operation reply. Update replaces a single unit and fires an item event;
 * Clear empties the whole list, resets it in views, shows a tip, and turns off auto-combat bit 6
 * if it is set.
 */
using Games.GlobeDefine;

public class GC_ZhuanJingOpt_Ret_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_ZhuanJingOpt_Ret vMsg = msg as Shark.GC_ZhuanJingOpt_Ret;
		if (vMsg == null)
		{
			return;
		}

		switch (vMsg.Type)
		{
			case (int)ZhuanJingOpType.ZhuanJingOpType_Update:
				{
					GameManager.gameManager.PlayerDataPool.XingHunData.UpdateZhuanJingUnit(vMsg.ZhuanJingUnit);
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateZhuanJingItem, vMsg.ZhuanJingUnit);
				}
				break;
			case (int)ZhuanJingOpType.ZhuanJingOpType_Clear:
				{
					GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingList.Clear();
					CEventManager.Instance.FireEvent(EEventType.Event_ResetZhuanJingList);
					MessageTipManager.ShowTips(1662498);
					// 解除专精自动战斗练功专精使用状态
					if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 6))
                        GameManager.gameManager.GameSettingManager.SetAutoCombatSet(6, false);
                }
				break;
		}

        // Runs for every type, including ones that match neither case.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckZhuanJingRedPoint);
    }
}
