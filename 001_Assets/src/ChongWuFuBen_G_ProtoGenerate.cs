/*
 * Declares the protobuf-net message contracts for the ancient seal shop, search, reward and lock
 * exchanges. Each class carries a distinct MessageAttribute id, from 1344 to 1354. Every property
 * follows one pattern: the setter stores the value in a public backing field and raises a private
 * HasVal flag, and the matching Specified getter returns that flag, which protobuf-net consults
 * when deciding whether to write the member. Members of reference type count as specified only
 * when they have been assigned and are also non-null. Nested payloads travel as
 * AncientShopItemData, SMDAncientSealUnit and SMDAncientSealData.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
	/// <summary>
	/// Both members are optional. A freshly constructed instance reports neither as specified until
	/// each property is assigned through its setter.
	/// </summary>
	[global::MessageAttribute((ushort)1344), ProtoContract()]	public  class CG_BuyAncientSealShop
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
				// The flag is raised on every assignment, including an assignment of the default
				// 0, so "set to zero" stays distinguishable from "never set".
				this.TabIdHasVal = true;
			}
		}

		public  bool TabIdSpecified
		{
			get
			{
				// The discarded read only runs the getter, which returns the field unchanged; the
				// result depends solely on the flag.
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

		/// <summary>
		/// No member here clears a HasVal flag, so once a property has been assigned, its Specified
		/// getter reports true for the life of the instance.
		/// </summary>
		private bool TabIdHasVal;

		/// <summary>
		/// This backing field is public. Writing _TabId directly changes the value but skips the
		/// flag, so TabIdSpecified stays false unless the property setter is also used.
		/// </summary>
		public int _TabId;

		private bool BuyCountHasVal;

		public int _BuyCount;
	}

	/// <summary>
	/// This is a reply shape pairing an optional int Status (tag 1) with an optional nested
	/// AncientShopItemData (tag 2).
	/// </summary>
	[global::MessageAttribute((ushort)1345), ProtoContract()]	public  class GC_BuyAncientSealShop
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

		[ProtoMember(2, IsRequired = false)]		public  AncientShopItemData BuyShopData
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
				// Unlike the int members, this checks for null as well as the flag. Assigning null
				// raises BuyShopDataHasVal, yet this getter still returns false.
				return this.BuyShopData != null && this.BuyShopDataHasVal;
			}
		}

		private bool StatusHasVal;

		public int _Status;

		private bool BuyShopDataHasVal;

		/// <summary>
		/// Assigning _BuyShopData directly leaves BuyShopDataHasVal false, so BuyShopDataSpecified
		/// returns false even for a non-null value.
		/// </summary>
		public AncientShopItemData _BuyShopData;
	}

	/// <summary>
	/// Seven optional int members with tags 1 to 7 in declaration order. This type is the nested
	/// item in GC_BuyAncientSealShop and the element type of GC_AncientSealShopData's list, and it
	/// also has its own message id.
	/// </summary>
	[global::MessageAttribute((ushort)1346), ProtoContract()]	public  class AncientShopItemData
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

		public int _MoneyType;
	}

	/// <summary>
	/// The declaration order differs from the tag order: ShopEndTime is tag 2 and the list is tag
	/// 1. protobuf-net keys members by tag, so moving these declarations around does not change the
	/// encoding.
	/// </summary>
	[global::MessageAttribute((ushort)1347), ProtoContract()]	public  class GC_AncientSealShopData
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
				// The discard here is typed long to match the 64-bit member; the pattern is
				// otherwise the same as for the int members.
				long _ = this.ShopEndTime;
				return this.ShopEndTimeHasVal;
			}
		}

		private bool ShopEndTimeHasVal;

		public long _ShopEndTime;

		/// <summary>
		/// The list is created by the field initializer, so it is never null after construction. It
		/// has no Specified flag; an empty list is the only way it shows "no items".
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.AncientShopItemData")]		public List<AncientShopItemData> AncientSealShopData = new List<AncientShopItemData>();
	}

	/// <summary>
	/// Both members are declared IsRequired = true, unlike the shop messages, but they still get
	/// the same setter-flag and Specified pattern.
	/// </summary>
	[global::MessageAttribute((ushort)1348), ProtoContract()]	public  class CG_SearchAncientSeal
	{
		[ProtoMember(1, IsRequired = true)]		public  int SearchType
		{
			get
			{
				return this._SearchType;
			}
			set
			{
				this._SearchType = value;
				this.SearchTypeHasVal = true;
			}
		}

		public  bool SearchTypeSpecified
		{
			get
			{
				int _ = this.SearchType;
				return this.SearchTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int SearchLevel
		{
			get
			{
				return this._SearchLevel;
			}
			set
			{
				this._SearchLevel = value;
				this.SearchLevelHasVal = true;
			}
		}

		public  bool SearchLevelSpecified
		{
			get
			{
				int _ = this.SearchLevel;
				return this.SearchLevelHasVal;
			}
		}

		private bool SearchTypeHasVal;

		public int _SearchType;

		private bool SearchLevelHasVal;

		public int _SearchLevel;
	}

	/// <summary>
	/// Mixes one optional reference member (tag 1) with two required members, a bool (tag 2) and an
	/// int (tag 3).
	/// </summary>
	[global::MessageAttribute((ushort)1349), ProtoContract()]	public  class GC_SearchAncientSeal
	{
		[ProtoMember(1, IsRequired = false)]		public  SMDAncientSealUnit AncientSealUnit
		{
			get
			{
				return this._AncientSealUnit;
			}
			set
			{
				this._AncientSealUnit = value;
				this.AncientSealUnitHasVal = true;
			}
		}

		public  bool AncientSealUnitSpecified
		{
			get
			{
				return this.AncientSealUnit != null && this.AncientSealUnitHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  bool IsNextLevl
		{
			get
			{
				return this._IsNextLevl;
			}
			set
			{
				this._IsNextLevl = value;
				// For a bool member, assigning false still raises the flag, so IsNextLevlSpecified
				// reports true after any assignment.
				this.IsNextLevlHasVal = true;
			}
		}

		public  bool IsNextLevlSpecified
		{
			get
			{
				bool _ = this.IsNextLevl;
				return this.IsNextLevlHasVal;
			}
		}

		[ProtoMember(3, IsRequired = true)]		public  int SearchLevel
		{
			get
			{
				return this._SearchLevel;
			}
			set
			{
				this._SearchLevel = value;
				this.SearchLevelHasVal = true;
			}
		}

		public  bool SearchLevelSpecified
		{
			get
			{
				int _ = this.SearchLevel;
				return this.SearchLevelHasVal;
			}
		}

		private bool AncientSealUnitHasVal;

		public SMDAncientSealUnit _AncientSealUnit;

		private bool IsNextLevlHasVal;

		public bool _IsNextLevl;

		private bool SearchLevelHasVal;

		public int _SearchLevel;
	}

	/// <summary>
	/// This message has no members; the message id and the type are all it carries.
	/// </summary>
	[global::MessageAttribute((ushort)1350), ProtoContract()]	public  class CG_OpenSearchAncientSealUI
	{
	}

	/// <summary>
	/// Pairs an optional SMDAncientSealData (tag 1) with a required int LockStatus (tag 2). The
	/// LockStatus tag number matches the one in CG_OpenAncientSealLock.
	/// </summary>
	[global::MessageAttribute((ushort)1351), ProtoContract()]	public  class GC_OpenSearchAncientSealUI
	{
		[ProtoMember(1, IsRequired = false)]		public  SMDAncientSealData AncientSealData
		{
			get
			{
				return this._AncientSealData;
			}
			set
			{
				this._AncientSealData = value;
				this.AncientSealDataHasVal = true;
			}
		}

		public  bool AncientSealDataSpecified
		{
			get
			{
				// This getter returns false when AncientSealData is null, even after the property
				// setter has run.
				return this.AncientSealData != null && this.AncientSealDataHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int LockStatus
		{
			get
			{
				return this._LockStatus;
			}
			set
			{
				this._LockStatus = value;
				this.LockStatusHasVal = true;
			}
		}

		public  bool LockStatusSpecified
		{
			get
			{
				int _ = this.LockStatus;
				return this.LockStatusHasVal;
			}
		}

		private bool AncientSealDataHasVal;

		public SMDAncientSealData _AncientSealData;

		private bool LockStatusHasVal;

		public int _LockStatus;
	}

	/// <summary>
	/// Two required int members with tags 1 and 2; each one only reports as specified after its
	/// setter runs.
	/// </summary>
	[global::MessageAttribute((ushort)1352), ProtoContract()]	public  class CG_RewardAncientSeal
	{
		[ProtoMember(1, IsRequired = true)]		public  int RewardLevel
		{
			get
			{
				return this._RewardLevel;
			}
			set
			{
				this._RewardLevel = value;
				this.RewardLevelHasVal = true;
			}
		}

		public  bool RewardLevelSpecified
		{
			get
			{
				int _ = this.RewardLevel;
				return this.RewardLevelHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]		public  int RewardPoint
		{
			get
			{
				return this._RewardPoint;
			}
			set
			{
				this._RewardPoint = value;
				this.RewardPointHasVal = true;
			}
		}

		public  bool RewardPointSpecified
		{
			get
			{
				int _ = this.RewardPoint;
				return this.RewardPointHasVal;
			}
		}

		private bool RewardLevelHasVal;

		public int _RewardLevel;

		private bool RewardPointHasVal;

		public int _RewardPoint;
	}

	/// <summary>
	/// Holds a single optional SMDAncientSealUnit at tag 1, the same member shape as in
	/// GC_SearchAncientSeal but without the level fields.
	/// </summary>
	[global::MessageAttribute((ushort)1353), ProtoContract()]	public  class GC_RewardAncientSeal
	{
		[ProtoMember(1, IsRequired = false)]		public  SMDAncientSealUnit AncientSealUnit
		{
			get
			{
				return this._AncientSealUnit;
			}
			set
			{
				this._AncientSealUnit = value;
				this.AncientSealUnitHasVal = true;
			}
		}

		public  bool AncientSealUnitSpecified
		{
			get
			{
				return this.AncientSealUnit != null && this.AncientSealUnitHasVal;
			}
		}

		private bool AncientSealUnitHasVal;

		public SMDAncientSealUnit _AncientSealUnit;
	}

	/// <summary>
	/// Carries one required int, LockStatus, at tag 1.
	/// </summary>
	[global::MessageAttribute((ushort)1354), ProtoContract()]	public  class CG_OpenAncientSealLock
	{
		[ProtoMember(1, IsRequired = true)]		public  int LockStatus
		{
			get
			{
				return this._LockStatus;
			}
			set
			{
				this._LockStatus = value;
				this.LockStatusHasVal = true;
			}
		}

		public  bool LockStatusSpecified
		{
			get
			{
				int _ = this.LockStatus;
				return this.LockStatusHasVal;
			}
		}

		private bool LockStatusHasVal;

		public int _LockStatus;
	}
}
