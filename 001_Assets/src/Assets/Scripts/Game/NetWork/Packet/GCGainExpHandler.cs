/*
 * Applies a server experience-gain message to the local player. A non-zero ExpType shows a
 * money-style tip with the gain. The gain is added to CurExp unless the message is marked
 * level-sealed. For ExpType 0, the gain popup events fire depending on YuanShen level and
 * preference.
 */
using System;
using Shark;

public class GCGainExpHandler
{
	public static void Execute(object msg)
	{
		GC_GainExp gc_GainExp = msg as GC_GainExp;
		if (gc_GainExp == null)
		{
			return;
		}
		if (gc_GainExp.ExpType != 0)
		{
			MessageTipManager.ShowMoneyTips(StrDictionary.GetClientDictionaryString(1672003, Array.Empty<object>()), "gold_004", 7, gc_GainExp.ExpGain);
		}
		// An unspecified IsLevelSeal counts as not sealed, so only an explicitly true seal leaves
		// CurExp and the exp displays untouched.
		if (!gc_GainExp.IsLevelSealSpecified || !gc_GainExp.IsLevelSeal)
		{
			GameManager.gameManager.PlayerDataPool.AttrData.CurExp += gc_GainExp.ExpGain;
			CEventManager.Instance.FireEvent<long, long>(EEventType.Event_UpdateMainPropertyExp, GameManager.gameManager.PlayerDataPool.AttrData.CurExp, GameManager.gameManager.PlayerDataPool.AttrData.MaxExp);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpLabel);
			CEventManager.Instance.FireEvent<long>(EEventType.Event_UpdateMarryExp, gc_GainExp.ExpGain);
		}
		if (gc_GainExp.ExpType == 0)
		{
			// With YuanShenLevel above 0 the popups fire only while IsShowYuanShenExp is off; with
			// it on, neither branch fires.
			if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0 && !PlayerPreferenceData.IsShowYuanShenExp)
			{
				CEventManager.Instance.FireEvent<long>(EEventType.Event_ShowGetExp, gc_GainExp.ExpGain);
				CEventManager.Instance.FireEvent<long>(EEventType.Event_ShowExpByMinute, gc_GainExp.ExpGain);
				return;
			}
			if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel == 0)
			{
				CEventManager.Instance.FireEvent<long>(EEventType.Event_ShowGetExp, gc_GainExp.ExpGain);
				CEventManager.Instance.FireEvent<long>(EEventType.Event_ShowExpByMinute, gc_GainExp.ExpGain);
			}
		}
	}
}
