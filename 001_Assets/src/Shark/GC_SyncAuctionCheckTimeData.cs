/*
 * Protobuf contract of ten required numeric settings: TaxRate, CommonItemSaveDay, RareItemSaveDay,
 * ItemNoticeTime, ItemReviewTime, three check times, DealCdConItem and DealCdRareItem. Each member
 * is a public field plus a private presence flag set by the property setter, and the matching
 * Specified property returns that flag. This class defines no units or scales for these numbers,
 * and no setter clamps or validates its input.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(371)]
	[ProtoContract]
	public class GC_SyncAuctionCheckTimeData
	{
		/// <summary>
		/// TaxRate is an int. Whatever scale it uses, no conversion or range check happens here, so
		/// a negative value passes through unchanged.
		/// </summary>
		public int _TaxRate;

		private bool TaxRateHasVal;

		/// <summary>
		/// CommonItemSaveDay and RareItemSaveDay are longs while the other eight members are ints,
		/// so callers reading them need a long rather than an int.
		/// </summary>
		public long _CommonItemSaveDay;

		private bool CommonItemSaveDayHasVal;

		public long _RareItemSaveDay;

		private bool RareItemSaveDayHasVal;

		public int _ItemNoticeTime;

		private bool ItemNoticeTimeHasVal;

		public int _ItemReviewTime;

		private bool ItemReviewTimeHasVal;

		public int _TimeItemSaveCheck;

		private bool TimeItemSaveCheckHasVal;

		public int _TimeNoticeCheck;

		private bool TimeNoticeCheckHasVal;

		public int _TimeReviewCheck;

		private bool TimeReviewCheckHasVal;

		/// <summary>
		/// DealCdConItem and DealCdRareItem are separate ints at tags 9 and 10; nothing here links
		/// or orders their values.
		/// </summary>
		public int _DealCdConItem;

		private bool DealCdConItemHasVal;

		public int _DealCdRareItem;

		private bool DealCdRareItemHasVal;
		
		/// <summary>
		/// Tags run from 1 to 10 in declaration order, and each member has IsRequired = true.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int TaxRate
		{
			get
			{
				return this._TaxRate;
			}
			set
			{
				this._TaxRate = value;
				this.TaxRateHasVal = true;
			}
		}

		/// <summary>
		/// True after TaxRate is assigned, including 0; false on a freshly constructed instance.
		/// </summary>
		public bool TaxRateSpecified
		{
			get
			{
				int taxRate = this.TaxRate;
				return this.TaxRateHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public long CommonItemSaveDay
		{
			get
			{
				return this._CommonItemSaveDay;
			}
			set
			{
				this._CommonItemSaveDay = value;
				this.CommonItemSaveDayHasVal = true;
			}
		}

		public bool CommonItemSaveDaySpecified
		{
			get
			{
				long commonItemSaveDay = this.CommonItemSaveDay;
				return this.CommonItemSaveDayHasVal;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public long RareItemSaveDay
		{
			get
			{
				return this._RareItemSaveDay;
			}
			set
			{
				this._RareItemSaveDay = value;
				this.RareItemSaveDayHasVal = true;
			}
		}

		public bool RareItemSaveDaySpecified
		{
			get
			{
				long rareItemSaveDay = this.RareItemSaveDay;
				return this.RareItemSaveDayHasVal;
			}
		}

		/// <summary>
		/// ItemNoticeTime and ItemReviewTime sit at tags 4 and 5, distinct from TimeNoticeCheck and
		/// TimeReviewCheck at tags 7 and 8.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public int ItemNoticeTime
		{
			get
			{
				return this._ItemNoticeTime;
			}
			set
			{
				this._ItemNoticeTime = value;
				this.ItemNoticeTimeHasVal = true;
			}
		}

		public bool ItemNoticeTimeSpecified
		{
			get
			{
				int itemNoticeTime = this.ItemNoticeTime;
				return this.ItemNoticeTimeHasVal;
			}
		}

		[ProtoMember(5, IsRequired = true)]
		public int ItemReviewTime
		{
			get
			{
				return this._ItemReviewTime;
			}
			set
			{
				this._ItemReviewTime = value;
				this.ItemReviewTimeHasVal = true;
			}
		}

		public bool ItemReviewTimeSpecified
		{
			get
			{
				int itemReviewTime = this.ItemReviewTime;
				return this.ItemReviewTimeHasVal;
			}
		}

		/// <summary>
		/// The first of three check values at tags 6 to 8, each an int with its own flag.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public int TimeItemSaveCheck
		{
			get
			{
				return this._TimeItemSaveCheck;
			}
			set
			{
				this._TimeItemSaveCheck = value;
				this.TimeItemSaveCheckHasVal = true;
			}
		}

		public bool TimeItemSaveCheckSpecified
		{
			get
			{
				int timeItemSaveCheck = this.TimeItemSaveCheck;
				return this.TimeItemSaveCheckHasVal;
			}
		}

		[ProtoMember(7, IsRequired = true)]
		public int TimeNoticeCheck
		{
			get
			{
				return this._TimeNoticeCheck;
			}
			set
			{
				this._TimeNoticeCheck = value;
				this.TimeNoticeCheckHasVal = true;
			}
		}

		public bool TimeNoticeCheckSpecified
		{
			get
			{
				int timeNoticeCheck = this.TimeNoticeCheck;
				return this.TimeNoticeCheckHasVal;
			}
		}

		[ProtoMember(8, IsRequired = true)]
		public int TimeReviewCheck
		{
			get
			{
				return this._TimeReviewCheck;
			}
			set
			{
				this._TimeReviewCheck = value;
				this.TimeReviewCheckHasVal = true;
			}
		}

		public bool TimeReviewCheckSpecified
		{
			get
			{
				int timeReviewCheck = this.TimeReviewCheck;
				return this.TimeReviewCheckHasVal;
			}
		}

		[ProtoMember(9, IsRequired = true)]
		public int DealCdConItem
		{
			get
			{
				return this._DealCdConItem;
			}
			set
			{
				this._DealCdConItem = value;
				this.DealCdConItemHasVal = true;
			}
		}

		public bool DealCdConItemSpecified
		{
			get
			{
				int dealCdConItem = this.DealCdConItem;
				return this.DealCdConItemHasVal;
			}
		}

		[ProtoMember(10, IsRequired = true)]
		public int DealCdRareItem
		{
			get
			{
				return this._DealCdRareItem;
			}
			set
			{
				this._DealCdRareItem = value;
				this.DealCdRareItemHasVal = true;
			}
		}

		/// <summary>
		/// The last presence check; like the others, it ignores the value and returns only the
		/// flag.
		/// </summary>
		public bool DealCdRareItemSpecified
		{
			get
			{
				int dealCdRareItem = this.DealCdRareItem;
				return this.DealCdRareItemHasVal;
			}
		}
		
	}
}
