/*
 * Declares protobuf-net message contracts for the XinWu level-up, marry gift, QingYuan choice,
 * marry shop, marry mission, full-backpack and realm practice exchanges. Each class carries a
 * distinct MessageAttribute id, from 1321 to 1343. Scalar and reference properties follow one
 * pattern: the setter writes a public backing field and raises a private HasVal flag, the
 * XxxSpecified getter returns that flag, and reference members additionally need to be non-null.
 * The shop types have the same member layout and tags as the ancient seal shop contracts in the
 * same namespace. List members are created non-null and carry no flag.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
	/// <summary>
	/// Tags 1 to 4 are required, and tag 5 (IsQuick) is the only optional member.
	/// </summary>
	[global::MessageAttribute((ushort)1321), ProtoContract()]	public  class GC_MarryXinWuLevelUp_Ret
	{
		[ProtoMember(1, IsRequired = true)]		public  int XinWuLevel
		{
			get
			{
				return this._XinWuLevel;
			}
			set
			{
				this._XinWuLevel = value;
				this.XinWuLevelHasVal = true;
			}
		}

		public  bool XinWuLevelSpecified
		{
			get
			{
				int _ = this.XinWuLevel;
				return this.XinWuLevelHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int XinWuExp
		{
			get
			{
				return this._XinWuExp;
			}
			set
			{
				this._XinWuExp = value;
				this.XinWuExpHasVal = true;
			}
		}

		public  bool XinWuExpSpecified
		{
			get
			{
				int _ = this.XinWuExp;
				return this.XinWuExpHasVal;
			}
		}

		[ProtoMember(3, IsRequired = true)]		public  int XinWuStepLevel
		{
			get
			{
				return this._XinWuStepLevel;
			}
			set
			{
				this._XinWuStepLevel = value;
				this.XinWuStepLevelHasVal = true;
			}
		}

		public  bool XinWuStepLevelSpecified
		{
			get
			{
				int _ = this.XinWuStepLevel;
				return this.XinWuStepLevelHasVal;
			}
		}

		[ProtoMember(4, IsRequired = true)]		public  bool XinWuStatus
		{
			get
			{
				return this._XinWuStatus;
			}
			set
			{
				this._XinWuStatus = value;
				// Assigning false still raises XinWuStatusHasVal, so the Specified getter cannot
				// tell false from true; it only reports whether any assignment happened.
				this.XinWuStatusHasVal = true;
			}
		}

		public  bool XinWuStatusSpecified
		{
			get
			{
				bool _ = this.XinWuStatus;
				return this.XinWuStatusHasVal;
			}
		}

		[ProtoMember(5, IsRequired = false)]		public  bool IsQuick
		{
			get
			{
				return this._IsQuick;
			}
			set
			{
				this._IsQuick = value;
				this.IsQuickHasVal = true;
			}
		}

		public  bool IsQuickSpecified
		{
			get
			{
				bool _ = this.IsQuick;
				return this.IsQuickHasVal;
			}
		}

		/// <summary>
		/// Each private flag pairs with the public field declared right after it. Writing any of
		/// these fields directly bypasses its flag.
		/// </summary>
		private bool XinWuLevelHasVal;

		public int _XinWuLevel;

		private bool XinWuExpHasVal;

		public int _XinWuExp;

		private bool XinWuStepLevelHasVal;

		public int _XinWuStepLevel;

		private bool XinWuStatusHasVal;

		public bool _XinWuStatus;

		private bool IsQuickHasVal;

		public bool _IsQuick;
	}

	/// <summary>
	/// Carries a single required int, Itemid, at tag 1.
	/// </summary>
	[global::MessageAttribute((ushort)1322), ProtoContract()]	public  class CG_ActiveMarryXinWu_Ask
	{
		[ProtoMember(1, IsRequired = true)]		public  int Itemid
		{
			get
			{
				return this._Itemid;
			}
			set
			{
				this._Itemid = value;
				this.ItemidHasVal = true;
			}
		}

		public  bool ItemidSpecified
		{
			get
			{
				int _ = this.Itemid;
				return this.ItemidHasVal;
			}
		}

		private bool ItemidHasVal;

		public int _Itemid;
	}

	/// <summary>
	/// GuildId is a 64-bit long (tag 1), while type (tag 2) is an int. The lowercase member name
	/// type and its _type and typeHasVal companions are used as they stand.
	/// </summary>
	[global::MessageAttribute((ushort)1323), ProtoContract()]	public  class CG_AskForMarryGift
	{
		[ProtoMember(1, IsRequired = true)]		public  long GuildId
		{
			get
			{
				return this._GuildId;
			}
			set
			{
				this._GuildId = value;
				this.GuildIdHasVal = true;
			}
		}

		public  bool GuildIdSpecified
		{
			get
			{
				// The discard is typed long to match GuildId. The result comes from GuildIdHasVal
				// alone.
				long _ = this.GuildId;
				return this.GuildIdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
				this.typeHasVal = true;
			}
		}

		public  bool typeSpecified
		{
			get
			{
				int _ = this.type;
				return this.typeHasVal;
			}
		}

		private bool GuildIdHasVal;

		public long _GuildId;

		private bool typeHasVal;

		public int _type;
	}

	/// <summary>
	/// Carries only the required type member back, at tag 1.
	/// </summary>
	[global::MessageAttribute((ushort)1324), ProtoContract()]	public  class GC_AskForMarryGift
	{
		[ProtoMember(1, IsRequired = true)]		public  int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
				this.typeHasVal = true;
			}
		}

		public  bool typeSpecified
		{
			get
			{
				int _ = this.type;
				return this.typeHasVal;
			}
		}

		private bool typeHasVal;

		public int _type;
	}

	/// <summary>
	/// Carries a single required int type at tag 1, with the same flag pattern as the other
	/// messages.
	/// </summary>
	[global::MessageAttribute((ushort)1325), ProtoContract()]	public  class CG_BuyOrSignMarryGift_Ask
	{
		[ProtoMember(1, IsRequired = true)]		public  int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
				this.typeHasVal = true;
			}
		}

		public  bool typeSpecified
		{
			get
			{
				int _ = this.type;
				return this.typeHasVal;
			}
		}

		private bool typeHasVal;

		public int _type;
	}

	/// <summary>
	/// Pairs an optional SMDMarryGiftInfo (tag 1) with a required int type (tag 2).
	/// </summary>
	[global::MessageAttribute((ushort)1326), ProtoContract()]	public  class GC_BuyOrSignMarryGift_Ret
	{
		[ProtoMember(1, IsRequired = false)]		public  SMDMarryGiftInfo MarryGiftInfo
		{
			get
			{
				return this._MarryGiftInfo;
			}
			set
			{
				this._MarryGiftInfo = value;
				this.MarryGiftInfoHasVal = true;
			}
		}

		public  bool MarryGiftInfoSpecified
		{
			get
			{
				// Returns false when MarryGiftInfo is null, even if the setter was called with
				// that null.
				return this.MarryGiftInfo != null && this.MarryGiftInfoHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
				this.typeHasVal = true;
			}
		}

		public  bool typeSpecified
		{
			get
			{
				int _ = this.type;
				return this.typeHasVal;
			}
		}

		private bool MarryGiftInfoHasVal;

		public SMDMarryGiftInfo _MarryGiftInfo;

		private bool typeHasVal;

		public int _type;
	}

	/// <summary>
	/// Has no members, like the two classes that follow it; only the type and its message id carry
	/// meaning.
	/// </summary>
	[global::MessageAttribute((ushort)1327), ProtoContract()]	public  class CG_CardAutomaticStatu
	{
	}

	[global::MessageAttribute((ushort)1328), ProtoContract()]	public  class CG_BuyMarryFubenTimes_Ask
	{
	}

	[global::MessageAttribute((ushort)1329), ProtoContract()]	public  class GC_BuyMarryFubenTimes_Ret
	{
	}

	/// <summary>
	/// The list of ints sits at tag 1 and is created non-null. There is no Specified flag, so an
	/// empty list is the only way it signals "no entries".
	/// </summary>
	[global::MessageAttribute((ushort)1330), ProtoContract()]	public  class GC_ChooseListQingYuan
	{
		[ProtoMember(1, TypeName = "Shark.int")]		public List<int> List = new List<int>();
	}

	/// <summary>
	/// Carries a single required int, ChooseType, at tag 1.
	/// </summary>
	[global::MessageAttribute((ushort)1331), ProtoContract()]	public  class CG_ChooseQingYuan_Ask
	{
		[ProtoMember(1, IsRequired = true)]		public  int ChooseType
		{
			get
			{
				return this._ChooseType;
			}
			set
			{
				this._ChooseType = value;
				this.ChooseTypeHasVal = true;
			}
		}

		public  bool ChooseTypeSpecified
		{
			get
			{
				int _ = this.ChooseType;
				return this.ChooseTypeHasVal;
			}
		}

		private bool ChooseTypeHasVal;

		public int _ChooseType;
	}

	/// <summary>
	/// Carries a single required bool, IsSame. Assigning either true or false marks it specified.
	/// </summary>
	[global::MessageAttribute((ushort)1332), ProtoContract()]	public  class GC_ChooseQingYuan_Ret
	{
		[ProtoMember(1, IsRequired = true)]		public  bool IsSame
		{
			get
			{
				return this._IsSame;
			}
			set
			{
				this._IsSame = value;
				this.IsSameHasVal = true;
			}
		}

		public  bool IsSameSpecified
		{
			get
			{
				bool _ = this.IsSame;
				return this.IsSameHasVal;
			}
		}

		private bool IsSameHasVal;

		public bool _IsSame;
	}

	/// <summary>
	/// Same layout as GC_AncientSealShopData: ShopEndTime is tag 2 and the item list is tag 1,
	/// whatever the declaration order.
	/// </summary>
	[global::MessageAttribute((ushort)1333), ProtoContract()]	public  class GC_MarryShopData
	{
		[ProtoMember(2, IsRequired = false)]		public  long ShopEndTime
		{
			get
			{
				return this._ShopEndTime;
			}
			set
			{
				this._ShopEndTime = value;
				this.ShopEndTimeHasVal = true;
			}
		}

		public  bool ShopEndTimeSpecified
		{
			get
			{
				long _ = this.ShopEndTime;
				return this.ShopEndTimeHasVal;
			}
		}

		private bool ShopEndTimeHasVal;

		public long _ShopEndTime;

		/// <summary>
		/// The list is created at construction and has no flag. Its elements are MarryShopItemData,
		/// so each element carries its own per-member flags.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.MarryShopItemData")]		public List<MarryShopItemData> MarryShopData = new List<MarryShopItemData>();
	}

	/// <summary>
	/// Member names, tags and optional status match CG_BuyAncientSealShop, but this is a separate
	/// class with its own id. A change to one is not reflected in the other.
	/// </summary>
	[global::MessageAttribute((ushort)1334), ProtoContract()]	public  class CG_BuyMarryShop
	{
		[ProtoMember(1, IsRequired = false)]		public  int TabId
		{
			get
			{
				return this._TabId;
			}
			set
			{
				this._TabId = value;
				this.TabIdHasVal = true;
			}
		}

		public  bool TabIdSpecified
		{
			get
			{
				int _ = this.TabId;
				return this.TabIdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]		public  int BuyCount
		{
			get
			{
				return this._BuyCount;
			}
			set
			{
				this._BuyCount = value;
				this.BuyCountHasVal = true;
			}
		}

		public  bool BuyCountSpecified
		{
			get
			{
				int _ = this.BuyCount;
				return this.BuyCountHasVal;
			}
		}

		private bool TabIdHasVal;

		public int _TabId;

		private bool BuyCountHasVal;

		public int _BuyCount;
	}

	/// <summary>
	/// Pairs an optional Status (tag 1) with an optional nested MarryShopItemData (tag 2).
	/// </summary>
	[global::MessageAttribute((ushort)1335), ProtoContract()]	public  class GC_BuyMarryShop
	{
		[ProtoMember(1, IsRequired = false)]		public  int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				this._Status = value;
				this.StatusHasVal = true;
			}
		}

		public  bool StatusSpecified
		{
			get
			{
				int _ = this.Status;
				return this.StatusHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]		public  MarryShopItemData BuyShopData
		{
			get
			{
				return this._BuyShopData;
			}
			set
			{
				this._BuyShopData = value;
				this.BuyShopDataHasVal = true;
			}
		}

		public  bool BuyShopDataSpecified
		{
			get
			{
				// The null check means a reply whose BuyShopData was assigned null still reports
				// the member as not specified.
				return this.BuyShopData != null && this.BuyShopDataHasVal;
			}
		}

		private bool StatusHasVal;

		public int _Status;

		private bool BuyShopDataHasVal;

		public MarryShopItemData _BuyShopData;
	}

	/// <summary>
	/// Seven optional int members with tags 1 to 7, matching AncientShopItemData member for member.
	/// Each one becomes specified only through its property setter.
	/// </summary>
	[global::MessageAttribute((ushort)1336), ProtoContract()]	public  class MarryShopItemData
	{
		[ProtoMember(1, IsRequired = false)]		public  int TabId
		{
			get
			{
				return this._TabId;
			}
			set
			{
				this._TabId = value;
				this.TabIdHasVal = true;
			}
		}

		public  bool TabIdSpecified
		{
			get
			{
				int _ = this.TabId;
				return this.TabIdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]		public  int Count
		{
			get
			{
				return this._Count;
			}
			set
			{
				this._Count = value;
				this.CountHasVal = true;
			}
		}

		public  bool CountSpecified
		{
			get
			{
				int _ = this.Count;
				return this.CountHasVal;
			}
		}

		[ProtoMember(3, IsRequired = false)]		public  int Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				this._Price = value;
				this.PriceHasVal = true;
			}
		}

		public  bool PriceSpecified
		{
			get
			{
				int _ = this.Price;
				return this.PriceHasVal;
			}
		}

		[ProtoMember(4, IsRequired = false)]		public  int CcurPrice
		{
			get
			{
				return this._CcurPrice;
			}
			set
			{
				this._CcurPrice = value;
				this.CcurPriceHasVal = true;
			}
		}

		public  bool CcurPriceSpecified
		{
			get
			{
				int _ = this.CcurPrice;
				return this.CcurPriceHasVal;
			}
		}

		[ProtoMember(5, IsRequired = false)]		public  int Discount
		{
			get
			{
				return this._Discount;
			}
			set
			{
				this._Discount = value;
				this.DiscountHasVal = true;
			}
		}

		public  bool DiscountSpecified
		{
			get
			{
				int _ = this.Discount;
				return this.DiscountHasVal;
			}
		}

		[ProtoMember(6, IsRequired = false)]		public  int SunCount
		{
			get
			{
				return this._SunCount;
			}
			set
			{
				this._SunCount = value;
				this.SunCountHasVal = true;
			}
		}

		public  bool SunCountSpecified
		{
			get
			{
				int _ = this.SunCount;
				return this.SunCountHasVal;
			}
		}

		[ProtoMember(7, IsRequired = false)]		public  int MoneyType
		{
			get
			{
				return this._MoneyType;
			}
			set
			{
				this._MoneyType = value;
				this.MoneyTypeHasVal = true;
			}
		}

		public  bool MoneyTypeSpecified
		{
			get
			{
				int _ = this.MoneyType;
				return this.MoneyTypeHasVal;
			}
		}

		private bool TabIdHasVal;

		public int _TabId;

		private bool CountHasVal;

		public int _Count;

		private bool PriceHasVal;

		public int _Price;

		private bool CcurPriceHasVal;

		public int _CcurPrice;

		private bool DiscountHasVal;

		public int _Discount;

		private bool SunCountHasVal;

		public int _SunCount;

		private bool MoneyTypeHasVal;

		/// <summary>
		/// Like every backing field here, _MoneyType is public, and a direct write leaves
		/// MoneyTypeSpecified false.
		/// </summary>
		public int _MoneyType;
	}

	/// <summary>
	/// Has no members; only the type and its message id carry meaning.
	/// </summary>
	[global::MessageAttribute((ushort)1337), ProtoContract()]	public  class CG_OpenMarryMission
	{
	}

	/// <summary>
	/// Two optional reference members (tags 1 and 2) and one optional bool (tag 3). Each is
	/// independently specified, so any subset may be present.
	/// </summary>
	[global::MessageAttribute((ushort)1338), ProtoContract()]	public  class GC_MarryMissionData
	{
		[ProtoMember(1, IsRequired = false)]		public  SMDMarryDailyMission MarryMissionData
		{
			get
			{
				return this._MarryMissionData;
			}
			set
			{
				this._MarryMissionData = value;
				this.MarryMissionDataHasVal = true;
			}
		}

		public  bool MarryMissionDataSpecified
		{
			get
			{
				// Requires both a non-null value and a prior setter call. The same rule applies to
				// MarryRewardDataSpecified below.
				return this.MarryMissionData != null && this.MarryMissionDataHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]		public  SMDMarryRewardData MarryRewardData
		{
			get
			{
				return this._MarryRewardData;
			}
			set
			{
				this._MarryRewardData = value;
				this.MarryRewardDataHasVal = true;
			}
		}

		public  bool MarryRewardDataSpecified
		{
			get
			{
				return this.MarryRewardData != null && this.MarryRewardDataHasVal;
			}
		}

		[ProtoMember(3, IsRequired = false)]		public  bool CheckRed
		{
			get
			{
				return this._CheckRed;
			}
			set
			{
				this._CheckRed = value;
				// Assigning false still marks CheckRed as specified.
				this.CheckRedHasVal = true;
			}
		}

		public  bool CheckRedSpecified
		{
			get
			{
				bool _ = this.CheckRed;
				return this.CheckRedHasVal;
			}
		}

		private bool MarryMissionDataHasVal;

		public SMDMarryDailyMission _MarryMissionData;

		private bool MarryRewardDataHasVal;

		public SMDMarryRewardData _MarryRewardData;

		private bool CheckRedHasVal;

		public bool _CheckRed;
	}

	[global::MessageAttribute((ushort)1339), ProtoContract()]	public  class CG_ReceiveMarryReward
	{
		[ProtoMember(1, IsRequired = true)]		public  int RewardType
		{
			get
			{
				return this._RewardType;
			}
			set
			{
				this._RewardType = value;
				this.RewardTypeHasVal = true;
			}
		}

		public  bool RewardTypeSpecified
		{
			get
			{
				int _ = this.RewardType;
				return this.RewardTypeHasVal;
			}
		}

		private bool RewardTypeHasVal;

		public int _RewardType;
	}

	/// <summary>
	/// MarryLovePoints is required at tag 2, and the MarryRewardState list is tag 1, declared last.
	/// </summary>
	[global::MessageAttribute((ushort)1340), ProtoContract()]	public  class GC_ReceiveMarryReward
	{
		[ProtoMember(2, IsRequired = true)]		public  int MarryLovePoints
		{
			get
			{
				return this._MarryLovePoints;
			}
			set
			{
				this._MarryLovePoints = value;
				this.MarryLovePointsHasVal = true;
			}
		}

		public  bool MarryLovePointsSpecified
		{
			get
			{
				int _ = this.MarryLovePoints;
				return this.MarryLovePointsHasVal;
			}
		}

		private bool MarryLovePointsHasVal;

		public int _MarryLovePoints;

		/// <summary>
		/// The list is created non-null and has no Specified flag, so an empty list is
		/// indistinguishable from an absent one.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.int")]		public List<int> MarryRewardState = new List<int>();
	}

	/// <summary>
	/// Two required int members, FunctionType (tag 1) and AwardStatus (tag 2).
	/// </summary>
	[global::MessageAttribute((ushort)1341), ProtoContract()]	public  class GC_BackPackFullRet
	{
		[ProtoMember(1, IsRequired = true)]		public  int FunctionType
		{
			get
			{
				return this._FunctionType;
			}
			set
			{
				this._FunctionType = value;
				this.FunctionTypeHasVal = true;
			}
		}

		public  bool FunctionTypeSpecified
		{
			get
			{
				int _ = this.FunctionType;
				return this.FunctionTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int AwardStatus
		{
			get
			{
				return this._AwardStatus;
			}
			set
			{
				this._AwardStatus = value;
				this.AwardStatusHasVal = true;
			}
		}

		public  bool AwardStatusSpecified
		{
			get
			{
				int _ = this.AwardStatus;
				return this.AwardStatusHasVal;
			}
		}

		private bool FunctionTypeHasVal;

		public int _FunctionType;

		private bool AwardStatusHasVal;

		public int _AwardStatus;
	}

	/// <summary>
	/// Carries a single optional int, RealmPracticeId, which is specified only after its setter
	/// runs.
	/// </summary>
	[global::MessageAttribute((ushort)1342), ProtoContract()]	public  class CG_RealmPractice
	{
		[ProtoMember(1, IsRequired = false)]		public  int RealmPracticeId
		{
			get
			{
				return this._RealmPracticeId;
			}
			set
			{
				this._RealmPracticeId = value;
				this.RealmPracticeIdHasVal = true;
			}
		}

		public  bool RealmPracticeIdSpecified
		{
			get
			{
				int _ = this.RealmPracticeId;
				return this.RealmPracticeIdHasVal;
			}
		}

		private bool RealmPracticeIdHasVal;

		public int _RealmPracticeId;
	}

	/// <summary>
	/// Returns the optional RealmPracticeId (tag 1) alongside an optional RealmPracticeLevel (tag
	/// 2). Each is flagged independently.
	/// </summary>
	[global::MessageAttribute((ushort)1343), ProtoContract()]	public  class GC_RealmPractice
	{
		[ProtoMember(1, IsRequired = false)]		public  int RealmPracticeId
		{
			get
			{
				return this._RealmPracticeId;
			}
			set
			{
				this._RealmPracticeId = value;
				this.RealmPracticeIdHasVal = true;
			}
		}

		public  bool RealmPracticeIdSpecified
		{
			get
			{
				int _ = this.RealmPracticeId;
				return this.RealmPracticeIdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]		public  int RealmPracticeLevel
		{
			get
			{
				return this._RealmPracticeLevel;
			}
			set
			{
				this._RealmPracticeLevel = value;
				this.RealmPracticeLevelHasVal = true;
			}
		}

		public  bool RealmPracticeLevelSpecified
		{
			get
			{
				int _ = this.RealmPracticeLevel;
				return this.RealmPracticeLevelHasVal;
			}
		}

		private bool RealmPracticeIdHasVal;

		public int _RealmPracticeId;

		private bool RealmPracticeLevelHasVal;

		public int _RealmPracticeLevel;
	}
}
