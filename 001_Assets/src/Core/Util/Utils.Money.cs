using System.Collections.Generic;
using Shark;

/// <summary>
/// Utils for the currencies: a money type's name, its icon sprite, the item that stands for it in item cells
/// (mail attachments, rewards), and the main player's amount as a short text.
/// </summary>
public partial class Utils
{
	// how a currency shows: its name, its icon sprite, and the common item that stands for it (0: none)
	private class MoneyShow
	{
		public string Name;
		public string Icon;
		public int ShowItemId;

		public MoneyShow(string strName, string strIcon, int nShowItemId)
		{
			Name = strName;
			Icon = strIcon;
			ShowItemId = nShowItemId;
		}
	}

	// the bound yuanbao item (綁定元寶), as ZhuTianBaoLun names it
	private const int BindYuanBaoShowItemId = 107000058;

	private static readonly Dictionary<MONEYTYPE, MoneyShow> s_MoneyShow = new Dictionary<MONEYTYPE, MoneyShow>
	{
		{ MONEYTYPE.MONEYTYPE_YUANBAO, new MoneyShow("元寶", "icon_yuanbao", 0) },
		{ MONEYTYPE.MONEY_MONEYTYPE_YUANBAO, new MoneyShow("元寶", "icon_yuanbao", 0) },
		{ MONEYTYPE.YUANBAO, new MoneyShow("元寶", "icon_yuanbao", 0) },
		{ MONEYTYPE.MONEYTYPE_BIND_YUANBAO, new MoneyShow("綁定元寶", "icon_bindyuanbao", BindYuanBaoShowItemId) },
		{ MONEYTYPE.BIND_YUANBAO, new MoneyShow("綁定元寶", "icon_bindyuanbao", BindYuanBaoShowItemId) },
		{ MONEYTYPE.MONEYTYPE_GOLD, new MoneyShow("金幣", "icon_gold", 0) },
		{ MONEYTYPE.MONEYTYPE_COIN, new MoneyShow("金幣", "icon_gold", 0) },
		{ MONEYTYPE.COIN, new MoneyShow("金幣", "icon_gold", 0) },
		{ MONEYTYPE.MONEYTYPE_BIND_MONEY, new MoneyShow("綁定金幣", "icon_bindgold", 0) },
		{ MONEYTYPE.MONEYTYPE_DIAMOND, new MoneyShow("鑽石", "icon_diamond", 0) },
		{ MONEYTYPE.DIAMOND, new MoneyShow("鑽石", "icon_diamond", 0) },
		{ MONEYTYPE.MONEYTYPE_SILVER, new MoneyShow("銀兩", "icon_silver", 0) },
		{ MONEYTYPE.MONEY_MONEYTYPE_SILVER, new MoneyShow("銀兩", "icon_silver", 0) },
		{ MONEYTYPE.MONEYTYPE_LINGGONG, new MoneyShow("靈功", "icon_linggong", 0) },
		{ MONEYTYPE.MONEYTYPE_LINGYU, new MoneyShow("靈玉", "icon_lingyu", 0) },
		{ MONEYTYPE.MONEY_CARDSCORE, new MoneyShow("卡牌積分", "icon_cardscore", 0) },
		{ MONEYTYPE.MONEYTYPE_CARDSCORE, new MoneyShow("卡牌積分", "icon_cardscore", 0) },
		{ MONEYTYPE.LEAGUE_COIN, new MoneyShow("聯賽幣", "icon_leaguecoin", 0) },
		{ MONEYTYPE.MONEYTYPE_PVP, new MoneyShow("競技積分", "icon_pvp", 0) },
		{ MONEYTYPE.MONEYTYPE_COUPON, new MoneyShow("禮券", "icon_coupon", 0) },
		{ MONEYTYPE.MONEYTYPE_GUILDDEVCONTRI, new MoneyShow("幫貢", "icon_guildcontri", 0) },
		{ MONEYTYPE.MONEYTYPE_TEAMMONEY, new MoneyShow("組隊幣", "icon_teammoney", 0) },
	};

	private static MoneyShow GetMoneyShow(MONEYTYPE eMoneyType)
	{
		MoneyShow show;
		if (s_MoneyShow.TryGetValue(eMoneyType, out show))
		{
			return show;
		}
		return null;
	}

	// the icon sprite of a currency; a currency the list doesn't know shows its show item's icon, or none
	public static string GetMoneyIcon(MONEYTYPE eMoneyType)
	{
		MoneyShow show = GetMoneyShow(eMoneyType);
		if (show != null)
		{
			return show.Icon;
		}
		FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(GetMoneyShowItemId(eMoneyType));
		return item != null ? item.Icon : string.Empty;
	}

	public static string GetMoneyIcon(int nMoneyType)
	{
		return GetMoneyIcon((MONEYTYPE)nMoneyType);
	}

	// the name of a currency
	public static string GetMoneyName(MONEYTYPE eMoneyType)
	{
		MoneyShow show = GetMoneyShow(eMoneyType);
		if (show != null)
		{
			return show.Name;
		}
		FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(GetMoneyShowItemId(eMoneyType));
		return item != null ? item.Name : eMoneyType.ToString();
	}

	public static string GetMoneyName(int nMoneyType)
	{
		return GetMoneyName((MONEYTYPE)nMoneyType);
	}

	// the common item that an item cell shows for a currency (0: the currency has none)
	public static int GetMoneyShowItemId(MONEYTYPE eMoneyType)
	{
		MoneyShow show = GetMoneyShow(eMoneyType);
		return show != null ? show.ShowItemId : 0;
	}

	// the main player's amount of a currency, shortened (萬, 億 ...)
	public static string GetMoneyBigCount(MONEYTYPE eMoneyType)
	{
		return GetBigValueString(GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)eMoneyType));
	}
}
