/*
 * Holds one item row as public fields with no methods: id columns, flags, stack and level limits,
 * name, icon and tip texts, and use parameters. It derives from FB_CommonItemDataRecord, which
 * adds no members.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CommonItem table (002_Lib/Resources/Tables/FB_CommonItem.txt), filled by column name.</summary>
	public class FB_CommonItem : FB_CommonItemDataRecord
	{
		/// <summary>
		/// A field whose column is never filled keeps its C# default: 0 for ints, false for bools,
		/// and null for strings such as Icon, Name or Tips.
		/// </summary>
		public int Id;
		public int ClassID;
		public int CooldownId;
		public int DecomposeId;
		public int GetPathID;
		public int ItemButtonID;
		public int LimitMDId;
		public int SortId;
		public int SubClassID;
		public int UseLogicId;
		public bool BNumConvert;
		public int BindType;
		public bool CanCompound;
		public bool CanGift;
		public bool CanThrow;
		public bool CanWarehouse;
		public int ExistTime;
		public string Icon;
		// the model a dropped item lies on the ground as (ItemTool.GetDropModel); empty: the name board only
		public string DropModel;
		public int IconAtlasName;
		public bool IsAuctionItem;
		public bool IsCanBatchUse;
		public bool IsDestory;
		public bool IsQuickUse;
		public bool IsRareItem;
		public bool IsUseOnGet;
		public int MaxAdvRequire;
		public int MaxLevelRequire;
		public int MaxStackSize;
		public int MenPaiRequire;
		public int MinAdvRequire;
		public int MinLevelRequire;
		public int MinYuanShenLevel;
		public string Name;
		public string NamePrefix;
		public int Quality;
		public int SellPrice;
		public int SystemRemind;
		public int TipEquipDataList;
		public int TipItemBtnListType;
		public string Tips;
		public string TipsType;
		public int UseLimitNum;
		public int UseLimitNumTotal;
		public int UseParam;
		public int UseParamSec;
	}
}
