/*
 * Holds one purchasable entry: product id strings, integer prices and limits, show and sale
 * windows, and five integer lists. Each list is exposed through an index getter that reads the
 * list directly and a length property that returns its count. No method here combines fields or
 * lists; callers read each value separately.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RMB table (002_Lib/Resources/Tables/FB_RMB.txt), filled by column name.</summary>
	public class FB_RMB
	{
		public int ID;
		/// <summary>
		/// The three product ids are independent strings, and nothing in the row picks between
		/// them.
		/// </summary>
		public string AOS9SProductId;
		public string AOSProductId;
		public int ItemYuanBaoId;
		public int LastGiftId;
		public int MDId;
		public string PlatformProductId;
		public int ShopId;
		public int BuyLevelLimit;
		public int BuyVipLimit;
		public int EndServiceDayAct;
		public string Icon;
		public int ItemYuanBaoCount;
		public int LimitValue;
		public int MenPaiItemCount;
		public string Name;
		public int OffSaleTime;
		public int OldMoney;
		/// <summary>
		/// OnSaleTime and OffSaleTime are stored as plain ints with no check that one precedes the
		/// other.
		/// </summary>
		public int OnSaleTime;
		public int OpenServiceDayAct;
		public int Price;
		public int PriceUS;
		public int RefreshType;
		public int ShowLevelLimit;
		public int ShowLevelLimitMax;
		public int ShowVipLimit;
		public int ShowVipLimitMax;
		public int TianYu;
		public int YuanBao;
		/// <summary>
		/// The five lists start empty and are filled independently, so their lengths may differ
		/// even where entries look paired.
		/// </summary>
		public List<int> BindYuanBaoList = new List<int>();
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIdList = new List<int>();
		public List<int> MenPaiItemIdList = new List<int>();
		public List<int> MoneyTypeList = new List<int>();

		/// <summary>
		/// Out-of-range indices throw rather than return a default.
		/// </summary>
		public int GetBindYuanBaoList(int index)
		{
			return BindYuanBaoList[index];
		}

		public int BindYuanBaoListLength
		{
			get { return BindYuanBaoList.Count; }
		}

		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		/// <summary>
		/// With two entries in ItemIdList, GetItemIdList(0) and GetItemIdList(1) succeed and
		/// GetItemIdList(2) throws.
		/// </summary>
		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		/// <summary>
		/// Returns 0 when no item ids were filled, which callers can use to skip the loop.
		/// </summary>
		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		public int GetMenPaiItemIdList(int index)
		{
			return MenPaiItemIdList[index];
		}

		public int MenPaiItemIdListLength
		{
			get { return MenPaiItemIdList.Count; }
		}

		public int GetMoneyTypeList(int index)
		{
			return MoneyTypeList[index];
		}

		public int MoneyTypeListLength
		{
			get { return MoneyTypeList.Count; }
		}
	}
}
