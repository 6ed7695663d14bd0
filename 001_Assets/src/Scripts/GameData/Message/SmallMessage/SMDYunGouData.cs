/*
 * Protobuf message with sixteen members: int and bool scalars, several lists of
 * SMDYunGouPlayerData, and two int lists. Every scalar property sets a private flag in its setter.
 * Its Specified property returns that flag, so protobuf-net can tell assigned members from
 * untouched ones. The lists start empty and have no flag. Assigning through the public backing
 * fields skips the flag.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1927)]
	[ProtoContract()]
	public class SMDYunGouData
	{
		/// <summary>
		/// TotalCount at tag 1; LastTotalCount at tag 8 follows the same setter-flag pattern for a
		/// separate value.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int TotalCount
		{
			get
			{
				return _TotalCount;
			}
			set
			{
				_TotalCount = value;
				TotalCountHasVal = true;
			}
		}
		public bool TotalCountSpecified
		{
			get
			{
				var _ = TotalCount;
				return TotalCountHasVal;
			}
		}
		private bool TotalCountHasVal;
		public int _TotalCount;
		/// <summary>
		/// Six members use the SMDYunGouPlayerData list type (tags 2, 4, 5, 7, 14 and 15); each is
		/// created empty, so reading Count on a new object gives 0.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> YunGouPlayerData = new List<SMDYunGouPlayerData>();
		[ProtoMember(3, IsRequired = true)]
		public int CheckTime
		{
			get
			{
				return _CheckTime;
			}
			set
			{
				_CheckTime = value;
				CheckTimeHasVal = true;
			}
		}
		public bool CheckTimeSpecified
		{
			get
			{
				var _ = CheckTime;
				return CheckTimeHasVal;
			}
		}
		private bool CheckTimeHasVal;
		public int _CheckTime;
		[ProtoMember(4, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> LastYunGouPlayerData = new List<SMDYunGouPlayerData>();
		[ProtoMember(5, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> BigGiftWinner = new List<SMDYunGouPlayerData>();
		/// <summary>
		/// Bool members need the separate HasVal marker: IsSuccess = false looks like the default,
		/// but IsSuccessSpecified becomes true once it is assigned.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public bool IsSuccess
		{
			get
			{
				return _IsSuccess;
			}
			set
			{
				_IsSuccess = value;
				IsSuccessHasVal = true;
			}
		}
		public bool IsSuccessSpecified
		{
			get
			{
				var _ = IsSuccess;
				return IsSuccessHasVal;
			}
		}
		private bool IsSuccessHasVal;
		public bool _IsSuccess;
		[ProtoMember(7, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> LastBigGiftWinner = new List<SMDYunGouPlayerData>();
		[ProtoMember(8, IsRequired = true)]
		public int LastTotalCount
		{
			get
			{
				return _LastTotalCount;
			}
			set
			{
				_LastTotalCount = value;
				LastTotalCountHasVal = true;
			}
		}
		public bool LastTotalCountSpecified
		{
			get
			{
				var _ = LastTotalCount;
				return LastTotalCountHasVal;
			}
		}
		private bool LastTotalCountHasVal;
		public int _LastTotalCount;
		[ProtoMember(9, IsRequired = true)]
		public int CurPeriod
		{
			get
			{
				return _CurPeriod;
			}
			set
			{
				_CurPeriod = value;
				CurPeriodHasVal = true;
			}
		}
		public bool CurPeriodSpecified
		{
			get
			{
				var _ = CurPeriod;
				return CurPeriodHasVal;
			}
		}
		private bool CurPeriodHasVal;
		public int _CurPeriod;
		/// <summary>
		/// An int, like CheckTime at tag 3; both are flagged only on assignment.
		/// </summary>
		[ProtoMember(10, IsRequired = true)]
		public int LastYunGouRefreshTime
		{
			get
			{
				return _LastYunGouRefreshTime;
			}
			set
			{
				_LastYunGouRefreshTime = value;
				LastYunGouRefreshTimeHasVal = true;
			}
		}
		public bool LastYunGouRefreshTimeSpecified
		{
			get
			{
				var _ = LastYunGouRefreshTime;
				return LastYunGouRefreshTimeHasVal;
			}
		}
		private bool LastYunGouRefreshTimeHasVal;
		public int _LastYunGouRefreshTime;
		/// <summary>
		/// CurDayIsEnd, and IsYunGouMergetRef at tag 16, are bools handled the same way as
		/// IsSuccess.
		/// </summary>
		[ProtoMember(11, IsRequired = true)]
		public bool CurDayIsEnd
		{
			get
			{
				return _CurDayIsEnd;
			}
			set
			{
				_CurDayIsEnd = value;
				CurDayIsEndHasVal = true;
			}
		}
		public bool CurDayIsEndSpecified
		{
			get
			{
				var _ = CurDayIsEnd;
				return CurDayIsEndHasVal;
			}
		}
		private bool CurDayIsEndHasVal;
		public bool _CurDayIsEnd;
		/// <summary>
		/// TotalColorEggList and WinColorEggList are plain int lists at tags 12 and 13, created
		/// empty.
		/// </summary>
		[ProtoMember(12, TypeName = "Shark.int")]
		public List<int> TotalColorEggList = new List<int>();
		[ProtoMember(13, TypeName = "Shark.int")]
		public List<int> WinColorEggList = new List<int>();
		[ProtoMember(14, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> CcurBuySuperList = new List<SMDYunGouPlayerData>();
		[ProtoMember(15, TypeName = "Shark.SMDYunGouPlayerData")]
		public List<SMDYunGouPlayerData> LastBuySuperList = new List<SMDYunGouPlayerData>();
		/// <summary>
		/// A new member needs a tag number not already used in this class; 1 through 16 are taken.
		/// </summary>
		[ProtoMember(16, IsRequired = true)]
		public bool IsYunGouMergetRef
		{
			get
			{
				return _IsYunGouMergetRef;
			}
			set
			{
				_IsYunGouMergetRef = value;
				IsYunGouMergetRefHasVal = true;
			}
		}
		public bool IsYunGouMergetRefSpecified
		{
			get
			{
				var _ = IsYunGouMergetRef;
				return IsYunGouMergetRefHasVal;
			}
		}
		private bool IsYunGouMergetRefHasVal;
		public bool _IsYunGouMergetRef;
	}
}
