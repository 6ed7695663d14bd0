using System.Collections.Generic;
using Shark;

// 货币同步: 金币/元宝/绑金等 (Money 按 MONEY 的类型号存), VIP 与 PK 值
public class GCSyncCoinHandler
{
	public static void Execute(object msg)
	{
		GC_Sync_Coin vMsg = msg as GC_Sync_Coin;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		pool.Money.SetMoney(0, (int)vMsg.m_Money);
		pool.Money.SetMoney(MONEYTYPE.MONEY_COIN, (int)vMsg.m_Money);
		pool.Money.SetMoney(1, vMsg.m_YuanBao);
		pool.Money.SetMoney(MONEYTYPE.MONEYTYPE_YUANBAO, vMsg.m_YuanBao);
		pool.Money.SetMoney(MONEYTYPE.MONEY_YUANBAO, vMsg.m_YuanBao);
		pool.Money.SetMoney(2, (int)vMsg.m_BindMoney);
		// the bag title's bound coin and bound diamonds (UIBagCtrl reads them as MONEY_BOUND_SILVERCOIN / MONEY_BOUND_ZUANSHI)
		pool.Money.SetMoney(MONEYTYPE.MONEY_BOUND_SILVERCOIN, (int)vMsg.m_BindMoney);
		pool.Money.SetMoney(MONEYTYPE.MONEY_BOUND_ZUANSHI, vMsg.m_BindYuanBao);
		pool.Money.SetMoney(8, vMsg.m_CardScore);
		// the JiLing currencies: the QiLing coins of the weapon, armour and jewellery (money types 58-60, as JiLingData and the QiLing window read them)
		if (vMsg.m_JiLingQiLingWuQiSpecified)
		{
			pool.Money.SetMoney(58, vMsg.m_JiLingQiLingWuQi);
			pool.Money.SetMoney(59, vMsg.m_JiLingQiLingFangJu);
			pool.Money.SetMoney(60, vMsg.m_JiLingQiLingShouShi);
		}
		// the TianMing stones (money type 61, as JiLingData reads them)
		if (vMsg.m_JiLingDestinySpecified)
		{
			pool.Money.SetMoney(61, vMsg.m_JiLingDestiny);
		}
		// the WuHun points: its level-up and NingHun points (money types 62 and 63, as FB_JiLingWuHunLevelUp/NingHun's CostType read them)
		if (vMsg.m_JiLingWuHunLevelUpPointSpecified)
		{
			pool.Money.SetMoney(62, vMsg.m_JiLingWuHunLevelUpPoint);
			pool.Money.SetMoney(63, vMsg.m_JiLingWuHunNingHunPoint);
		}
		// the arena points (money type 180, as the ShenYu shop reads them)
		if (vMsg.m_ArenaSpecified)
		{
			pool.Money.SetMoney(MONEYTYPE.MONEYTYPE_ARENA, vMsg.m_Arena);
		}
		int oldVipLvl = pool.VipLvl;
		pool.VipLvl = vMsg.m_VipLvl;
		// the chat's time limits start with the role's VIP level and start over when it changes
		if (GameManager.gameManager.ChatManager.ChatLimitTime == null || oldVipLvl != pool.VipLvl)
		{
			GameManager.gameManager.ChatManager.CleanUpChatTimer(UnityEngine.Time.time, oldVipLvl, pool.VipLvl);
		}
		pool.PkValue = vMsg.m_PkValue;
		pool.CardGameData.UpdateCardScore(vMsg.m_CardScore, vMsg.m_IsNoTip);
		if (vMsg.m_TeZhiPointSpecified)
		{
			pool.XingHunData.UpdateTeZhiPoint(vMsg.m_TeZhiPoint);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanBao);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBindYuanBao);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdatePvpMoney);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildMoney);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataChivalrousMoney);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataTeamMoney);
	}
}
