/*
 * Stores each currency amount in a dictionary keyed by currency type. The enum overloads cast to
 * int and reuse the int versions.
 */
using System.Collections.Generic;
using Shark;

public partial class PlayerData
{
	/// <summary>
	/// 主角的各种货币，按货币类型（MONEYTYPE）记数量。
	/// </summary>
	public partial class MONEY
	{
		private Dictionary<int, int> m_dicMoney = new Dictionary<int, int>();

		public void SetMoney(int nMoneyType, int nValue)
		{
			// Overwrites any earlier value for the type, or adds a new key.
			m_dicMoney[nMoneyType] = nValue;
		}

		public void SetMoney(MONEYTYPE eMoneyType, int nValue)
		{
			SetMoney((int)eMoneyType, nValue);
		}

		public int GetMoneyByType(int nMoneyType)
		{
			int nValue;
			if (m_dicMoney.TryGetValue(nMoneyType, out nValue))
			{
				return nValue;
			}
			// A type that was never set reads as 0.
			return 0;
		}

		public int GetMoneyByType(MONEYTYPE eMoneyType)
		{
			return GetMoneyByType((int)eMoneyType);
		}

		public bool CanDelMoney(MONEYTYPE eMoneyType, long nCount)
		{
			// Because an unset type reads 0, this returns true for it only when nCount is 0 or
			// less. The int amount is widened to long for the comparison.
			return GetMoneyByType((int)eMoneyType) >= nCount;
		}

		// 金币
		public int GetMoney_Money()
		{
			return GetMoneyByType(MONEYTYPE.MONEY_COIN);
		}

		// 元宝
		public int GetMoney_YuanBao()
		{
			return GetMoneyByType(MONEYTYPE.MONEY_YUANBAO);
		}

		// 绑定金币
		public int GetMoney_BindMoney()
		{
			return GetMoneyByType(MONEYTYPE.BIND_MONEY);
		}

		// 卡牌积分
		public int GetMoney_CardScore()
		{
			return GetMoneyByType(MONEYTYPE.MONEY_CARDSCORE);
		}
	}

	public MONEY m_Money = new MONEY();
	public MONEY Money
	{
		get { return m_Money; }
	}
}
