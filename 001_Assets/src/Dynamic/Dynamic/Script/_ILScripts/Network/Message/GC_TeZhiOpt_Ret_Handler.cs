/*
 * Applies a TeZhi operation reply by type (equip, unequip or upgrade), then always rechecks both
 * TeZhi red points, even for an unknown type.
 */
using Games.GlobeDefine;
using Shark;

public class GC_TeZhiOpt_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_TeZhiOpt_Ret vMsg = msg as GC_TeZhiOpt_Ret;
		if (vMsg == null)
		{
			return;
		}

		switch (vMsg.Type)
		{
			case (int)TeZhiOpType.Equip:
				{
					// Equip passes true with RemoveTeZhiItem; unequip below passes false and null,
					// so that argument removes nothing.
					GameManager.gameManager.PlayerDataPool.XingHunData.UpateTeZhiEquip(vMsg.TeZhiItem, true, vMsg.RemoveTeZhiItem);
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiBag);
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiComponent);
				}
				break;
			case (int)TeZhiOpType.UnEquip:
				{
					GameManager.gameManager.PlayerDataPool.XingHunData.UpateTeZhiEquip(vMsg.TeZhiItem, false, null);
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiBag);
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiComponent);
				}
				break;
			case (int)TeZhiOpType.UpgradeEquip:
				{
					// Upgrade changes only strengthen data, so the bag view is not refreshed; the
					// level-up event carries the new StrengthenData.
					GameManager.gameManager.PlayerDataPool.XingHunData.UpdateTeZhiStrengthData(vMsg.StrengthenData);
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiComponent);
					CEventManager.Instance.FireEvent(EEventType.Event_OnTeZhiLevelUp, vMsg.StrengthenData);
				}
				break;
		}

		CEventManager.Instance.FireEvent(EEventType.Event_CheckTeZhiRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckTeZhiBagRedPoint);
    }
}
