/*
 * Protobuf contract under message id 852 that combines scalar properties, one nested
 * SMDYunGouPlayerData and six repeated lists. Scalars and the nested object use the
 * setter-plus-flag pattern: the setter stores into a public backing field and raises a private
 * flag that the Specified getter returns. The repeated lists are plain public fields that start
 * empty, so they need no flag. Field numbers run from 1 to 16 with no gaps, but the lists at 4, 5
 * and 12 to 15 are declared after the properties. The ProtoMember numbers, not the order in the
 * file, set the wire layout.
 */
namespace Shark
{
	using System.Collections.Generic;
	using ProtoBuf;

	[global::MessageAttribute((ushort)852)]
	[ProtoContract]
	public class GC_YunGou_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get
			{
				return this._OptType;
			}
			set
			{
				this._OptType = value;
				this.OptTypeHasVal = true;
			}
		}

		public bool OptTypeSpecified
		{
			get
			{
				int optType = this.OptType;
				return this.OptTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]
		public int JoinCount
		{
			get
			{
				return this._JoinCount;
			}
			set
			{
				this._JoinCount = value;
				this.JoinCountHasVal = true;
			}
		}

		public bool JoinCountSpecified
		{
			get
			{
				int joinCount = this.JoinCount;
				return this.JoinCountHasVal;
			}
		}

		[ProtoMember(3, IsRequired = false)]
		public int YunGouTotalCount
		{
			get
			{
				return this._YunGouTotalCount;
			}
			set
			{
				this._YunGouTotalCount = value;
				this.YunGouTotalCountHasVal = true;
			}
		}

		public bool YunGouTotalCountSpecified
		{
			get
			{
				int yunGouTotalCount = this.YunGouTotalCount;
				return this.YunGouTotalCountHasVal;
			}
		}

		[ProtoMember(6, IsRequired = false)]
		public SMDYunGouPlayerData MySelfGiftData
		{
			get
			{
				return this._MySelfGiftData;
			}
			set
			{
				this._MySelfGiftData = value;
				this.MySelfGiftDataHasVal = true;
			}
		}

		/// <summary>
		/// This check needs both a non-null object and the flag, so assigning null through the
		/// setter raises the flag but still reports false.
		/// </summary>
		public bool MySelfGiftDataSpecified
		{
			get
			{
				return this.MySelfGiftData != null && this.MySelfGiftDataHasVal;
			}
		}

		/// <summary>
		/// IsGetSuccess is an optional bool, so IsGetSuccessSpecified distinguishes a false that
		/// was sent from one that is absent.
		/// </summary>
		[ProtoMember(7, IsRequired = false)]
		public bool IsGetSuccess
		{
			get
			{
				return this._IsGetSuccess;
			}
			set
			{
				this._IsGetSuccess = value;
				this.IsGetSuccessHasVal = true;
			}
		}

		public bool IsGetSuccessSpecified
		{
			get
			{
				bool isGetSuccess = this.IsGetSuccess;
				return this.IsGetSuccessHasVal;
			}
		}

		[ProtoMember(8, IsRequired = false)]
		public int LastTotalCount
		{
			get
			{
				return this._LastTotalCount;
			}
			set
			{
				this._LastTotalCount = value;
				this.LastTotalCountHasVal = true;
			}
		}

		public bool LastTotalCountSpecified
		{
			get
			{
				int lastTotalCount = this.LastTotalCount;
				return this.LastTotalCountHasVal;
			}
		}

		/// <summary>
		/// Fields 9 to 11 are required, after the optional run from 2 to 8, and field 16 at the end
		/// is optional again.
		/// </summary>
		[ProtoMember(9, IsRequired = true)]
		public int CurPeriod
		{
			get
			{
				return this._CurPeriod;
			}
			set
			{
				this._CurPeriod = value;
				this.CurPeriodHasVal = true;
			}
		}

		public bool CurPeriodSpecified
		{
			get
			{
				int curPeriod = this.CurPeriod;
				return this.CurPeriodHasVal;
			}
		}

		[ProtoMember(10, IsRequired = true)]
		public int LastYunGouRefreshTime
		{
			get
			{
				return this._LastYunGouRefreshTime;
			}
			set
			{
				this._LastYunGouRefreshTime = value;
				this.LastYunGouRefreshTimeHasVal = true;
			}
		}

		public bool LastYunGouRefreshTimeSpecified
		{
			get
			{
				int lastYunGouRefreshTime = this.LastYunGouRefreshTime;
				return this.LastYunGouRefreshTimeHasVal;
			}
		}

		[ProtoMember(11, IsRequired = true)]
		public bool CurDayIsEnd
		{
			get
			{
				return this._CurDayIsEnd;
			}
			set
			{
				this._CurDayIsEnd = value;
				this.CurDayIsEndHasVal = true;
			}
		}

		public bool CurDayIsEndSpecified
		{
			get
			{
				bool curDayIsEnd = this.CurDayIsEnd;
				return this.CurDayIsEndHasVal;
			}
		}

		[ProtoMember(16, IsRequired = false)]
		public int BuySuperCount
		{
			get
			{
				return this._BuySuperCount;
			}
			set
			{
				this._BuySuperCount = value;
				this.BuySuperCountHasVal = true;
			}
		}

		public bool BuySuperCountSpecified
		{
			get
			{
				int buySuperCount = this.BuySuperCount;
				return this.BuySuperCountHasVal;
			}
		}

		private bool OptTypeHasVal;

		/// <summary>
		/// Repeated string field 4; a message without it leaves the list empty rather than null.
		/// </summary>
		[ProtoMember(4, TypeName = "Shark.string")]
		public List<string> NameList = new List<string>();

		public int _OptType;

		[ProtoMember(5, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> BigGiftWinners = new List<SMDYunGouPlayerData>();

		[ProtoMember(12, TypeName = "Shark.int")]
		public List<int> WinColorEggList = new List<int>();

		[ProtoMember(13, TypeName = "Shark.int")]
		public List<int> OwnColorEggList = new List<int>();

		/// <summary>
		/// Fields 14 and 15 both hold SMDYunGouPlayerData lists, the same element type as
		/// BigGiftWinners at field 5 and the single MySelfGiftData at field 6.
		/// </summary>
		[ProtoMember(14, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> CcurBuySuperList = new List<SMDYunGouPlayerData>();

		[ProtoMember(15, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> LastBuySuperList = new List<SMDYunGouPlayerData>();

		private bool JoinCountHasVal;

		/// <summary>
		/// Parameterless constructor; the list field initializers run as part of construction, so
		/// every list starts empty.
		/// </summary>
		public GC_YunGou_Ret()
		{
		}

		public int _JoinCount;

		private bool YunGouTotalCountHasVal;

		public int _YunGouTotalCount;

		private bool MySelfGiftDataHasVal;

		/// <summary>
		/// Assigning this backing field directly bypasses MySelfGiftDataHasVal, so
		/// MySelfGiftDataSpecified stays false even when the object is non-null.
		/// </summary>
		public SMDYunGouPlayerData _MySelfGiftData;

		private bool IsGetSuccessHasVal;

		public bool _IsGetSuccess;

		private bool LastTotalCountHasVal;

		public int _LastTotalCount;

		private bool CurPeriodHasVal;

		public int _CurPeriod;

		private bool LastYunGouRefreshTimeHasVal;

		public int _LastYunGouRefreshTime;

		private bool CurDayIsEndHasVal;

		public bool _CurDayIsEnd;

		private bool BuySuperCountHasVal;

		public int _BuySuperCount;
	}
}
