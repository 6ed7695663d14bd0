/*
 * Adds more named readers over the same MONEY dictionary. Each casts its currency type to int and
 * goes through GetMoneyByType, so any type not yet set by SetMoney reads as 0. The vitality cap
 * uses a separate constant key, -1, and shares the same storage as the currencies.
 */
using Shark;

public partial class PlayerData
{
	/// <summary>
	/// 其余货币的读取：按货币类型取 SetMoney 记下的数量。
	/// </summary>
	public partial class MONEY
	{
		// 绑定元宝
		public int GetMoney_BindYuanBao()
		{
			// Casting to int and calling the int overload gives the same result as the MONEYTYPE
			// overload.
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_BINDYUANBAO);
		}

		// 活力
		public int GetMoney_Vitality()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_VITALITY);
		}

		// 活力上限：不是货币，服务器和活力一起同步，记在货币类型之外的键下
		private const int MaxVitalityKey = -1;

		public int GetMoney_MaxVitality()
		{
			// Returns a real value only after something calls SetMoney with -1 as the type. Until
			// then the cap reads 0.
			return GetMoneyByType(MaxVitalityKey);
		}

		// 神装分解所得
		public int GetMoney_ShenZhuangFenJieMoney()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_SHARDS);
		}

		// 符文经验
		public int GetMoney_RuneExp()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_RUNE_EXP);
		}

		// 祈愿积分（海神币）
		public int GetMoney_PrayPoint()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_PRAYPOINT);
		}

		// 结缘点
		public int GetMoney_JieYuanPoint()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_JIEYUAN_POINT);
		}

		// 组队积分
		public int GetMoney_TeamMoney()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_TEAMMONEY);
		}

		// 感悟
		public int GetMoney_Sense()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_SENSE);
		}

		// 竞技积分
		public int GetMoney_Pvp()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_PVP);
		}

		// 古神分解积分
		public int GetMoney_OldGodItemPoint()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_OLDGODITEMPOINT);
		}

		// 聚魂经验
		public int GetMoney_JuHunExp()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_JUHUN_EXP);
		}

		// 帮会贡献
		public int GetMoney_GuildContribution()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_GUILDDEVCONTRI);
		}

		// 侠义值
		public int GetMoney_Chivalrous()
		{
			return GetMoneyByType((int)MONEYTYPE.CHIVALRPOUS);
		}

		// 吃鸡（跨服）积分
		public int GetMoney_ChiJiPoint()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_CSJIFENG);
		}

		// 竞技场积分
		public int GetMoney_Arena()
		{
			return GetMoneyByType((int)MONEYTYPE.MONEYTYPE_ARENA);
		}
	}
}
