/*
 * Defines protobuf-net contracts for request and reply messages. Each class carries a
 * ProtoContract attribute and a Message id, and the ids run from 1738 to 1766 with each class
 * taking the next number. Most scalar members share one pattern: a public backing field, a private
 * HasVal flag, a ProtoMember property whose setter stores the value and raises the flag, and a
 * matching Specified property that protobuf-net checks before writing that member. Deserialization
 * assigns through the setters, so the flags also record which fields were actually read from the
 * wire. Repeated members are lists created empty at construction, so a fresh instance never holds
 * a null list.
 */
using System;
using Shark;
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// 同步商店金币获取信息
	/// </summary>
	[Message(1738)]	
	[ProtoContract]
	public class GC_GetStoreCoin_Ret 
	{		
		/// <summary>
		/// Only the Product setter sets this, and only to true. A fresh instance has it false even
		/// though _Product already reads 0, which is how an explicitly sent zero is told apart from
		/// a field that was never set.
		/// </summary>
		private bool ProductHasVal = false;
		/// <summary>
		/// Public backing store. Assigning it directly bypasses the setter, so ProductHasVal stays
		/// false and ProductSpecified reports the value as absent even though it holds data.
		/// </summary>
		public int _Product;
		/// <summary>
		/// Field number 1 on the wire. Peers match members by this number, not by name, so changing
		/// it breaks exchange with code that still uses the old number.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public  int Product
		{
			get 
			{
				return _Product;
			}
			// The flag is raised on every assignment, including 0 or a repeat of the current
			// value, so setting any value marks Product as present.
			set
			{
				_Product = value;
				ProductHasVal = true;
			}
		}
		/// <summary>
		/// protobuf-net reads this member-name-plus-Specified property to decide whether Product is
		/// written. It is false until the setter first runs and never returns to false, because
		/// nothing in the class clears the flag.
		/// </summary>
		public bool ProductSpecified
		{
			get 
			{
				var __default = this.Product;
				return ProductHasVal;
			}
		}
		/// <summary>
		/// Sum, Amount and Type below repeat the Product pattern exactly, at field numbers 2, 3 and
		/// 4.
		/// </summary>
		private bool SumHasVal = false;
		public int _Sum;
		[ProtoMember(2, IsRequired = true)]
		public  int Sum
		{
			get 
			{
				return _Sum;
			}
			set
			{
				_Sum = value;
				SumHasVal = true;
			}
		}
		public bool SumSpecified
		{
			get 
			{
				var __default = this.Sum;
				return SumHasVal;
			}
		}
		private bool AmountHasVal = false;
		public int _Amount;
		[ProtoMember(3, IsRequired = true)]
		public  int Amount
		{
			get 
			{
				return _Amount;
			}
			set
			{
				_Amount = value;
				AmountHasVal = true;
			}
		}
		public bool AmountSpecified
		{
			get 
			{
				var __default = this.Amount;
				return AmountHasVal;
			}
		}
		private bool TypeHasVal = false;
		public int _Type;
		[ProtoMember(4, IsRequired = true)]
		public  int Type
		{
			get 
			{
				return _Type;
			}
			set
			{
				_Type = value;
				TypeHasVal = true;
			}
		}
		public bool TypeSpecified
		{
			get 
			{
				var __default = this.Type;
				return TypeHasVal;
			}
		}
		/// <summary>
		/// Currency follows the same flag pattern as the int members, but its Specified check also
		/// tests for null.
		/// </summary>
		private bool CurrencyHasVal = false;
		public string _Currency;
		[ProtoMember(5, IsRequired = true)]
		public  string Currency
		{
			get 
			{
				return _Currency;
			}
			set
			{
				_Currency = value;
				CurrencyHasVal = true;
			}
		}
		public bool CurrencySpecified
		{
			get 
			{
				// Needs both a non-null string and a prior set. Assigning null raises
				// CurrencyHasVal, yet CurrencySpecified stays false, so the member is not written.
				return this.Currency != null && CurrencyHasVal;
			}
		}
	}

	/// <summary>
	/// Declares no members, so its serialized body is empty and the Message id is its only
	/// distinguishing data.
	/// </summary>
	[Message(1739)]	
	[ProtoContract]
	public class CG_GetFirstLoginReward 
	{		
	}
	
	[Message(1740)]	
	[ProtoContract]
	public class GC_ActivityTimeInfo 
	{		
		/// <summary>
		/// Repeated field 1, starting as an empty list. Entries are written in list order, and
		/// deserializing into an instance that already holds items appends to the list rather than
		/// replacing it.
		/// </summary>
		[ProtoMember(1, TypeName="Shark.ActivityTimeInfo")]
		public  List<ActivityTimeInfo> Data = new List<ActivityTimeInfo>();

	}
	/// <summary>
	/// Request with three ints at field numbers 1 to 3: Action, ActivityId and Param. Each uses the
	/// HasVal/Specified pattern, so a field counts as present only after its setter has run.
	/// </summary>
	[Message(1741)]	
	[ProtoContract]
	public class CG_ActivityPray_Ask 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}
	/// <summary>
	/// Reply that repeats the request's Action, ActivityId and Param at the same numbers 1 to 3,
	/// then adds two int lists, an optional record and a goods list.
	/// </summary>
	[Message(1742)]	
	[ProtoContract]
	public class GC_ActivityPray_Ret 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
		/// <summary>
		/// ItemId and ItemNum are separate repeated fields 4 and 5. Nothing in this class keeps
		/// their lengths equal, so code that pairs them by index must check both counts.
		/// </summary>
		[ProtoMember(4, TypeName="Shark.int")]
		public  List<int> ItemId = new List<int>();

		[ProtoMember(5, TypeName="Shark.int")]
		public  List<int> ItemNum = new List<int>();

		/// <summary>
		/// Message field 7 is marked IsRequired = false, so a reply may leave it out. RecordData
		/// then stays null and RecordDataHasVal stays false.
		/// </summary>
		private bool RecordDataHasVal = false;
		public SMDPrayRecordData _RecordData;
		[ProtoMember(7, IsRequired = false)]
		public  SMDPrayRecordData RecordData
		{
			get 
			{
				return _RecordData;
			}
			set
			{
				_RecordData = value;
				RecordDataHasVal = true;
			}
		}
		public bool RecordDataSpecified
		{
			get 
			{
				// Both conditions must hold. Setting RecordData to null raises the flag but still
				// reports it as unspecified, so a null record is never written.
				return this.RecordData != null && RecordDataHasVal;
			}
		}
		/// <summary>
		/// Declared after field 7 but numbered 6. protobuf-net orders members by field number, not
		/// by where they are declared, so moving this declaration does not change the wire layout.
		/// </summary>
		[ProtoMember(6, TypeName="Shark.SMDGoodInfo")]
		public  List<SMDGoodInfo> BuyGoods = new List<SMDGoodInfo>();

	}
	/// <summary>
	/// Request with four ints at field numbers 1 to 4: MaiDian, Action, SuitId and Param.
	/// </summary>
	[Message(1743)]	
	[ProtoContract]
	public class CG_MaiDianSuit_Ask 
	{		
		private bool MaiDianHasVal = false;
		public int _MaiDian;
		[ProtoMember(1, IsRequired = true)]
		public  int MaiDian
		{
			get 
			{
				return _MaiDian;
			}
			set
			{
				_MaiDian = value;
				MaiDianHasVal = true;
			}
		}
		public bool MaiDianSpecified
		{
			get 
			{
				var __default = this.MaiDian;
				return MaiDianHasVal;
			}
		}
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(2, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool SuitIdHasVal = false;
		public int _SuitId;
		[ProtoMember(3, IsRequired = true)]
		public  int SuitId
		{
			get 
			{
				return _SuitId;
			}
			set
			{
				_SuitId = value;
				SuitIdHasVal = true;
			}
		}
		public bool SuitIdSpecified
		{
			get 
			{
				var __default = this.SuitId;
				return SuitIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(4, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}
	/// <summary>
	/// Reply with the same four ints at the same numbers as CG_MaiDianSuit_Ask, plus a message at
	/// field 5.
	/// </summary>
	[Message(1744)]	
	[ProtoContract]
	public class GC_MaiDianSuit_Ret 
	{		
		private bool MaiDianHasVal = false;
		public int _MaiDian;
		[ProtoMember(1, IsRequired = true)]
		public  int MaiDian
		{
			get 
			{
				return _MaiDian;
			}
			set
			{
				_MaiDian = value;
				MaiDianHasVal = true;
			}
		}
		public bool MaiDianSpecified
		{
			get 
			{
				var __default = this.MaiDian;
				return MaiDianHasVal;
			}
		}
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(2, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool SuitIdHasVal = false;
		public int _SuitId;
		[ProtoMember(3, IsRequired = true)]
		public  int SuitId
		{
			get 
			{
				return _SuitId;
			}
			set
			{
				_SuitId = value;
				SuitIdHasVal = true;
			}
		}
		public bool SuitIdSpecified
		{
			get 
			{
				var __default = this.SuitId;
				return SuitIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(4, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
		private bool DataHasVal = false;
		public SMDMaiDianData _Data;
		/// <summary>
		/// Marked IsRequired = true, unlike RecordData in GC_ActivityPray_Ret. Even so,
		/// DataSpecified is false whenever Data is null, whether or not the setter ran.
		/// </summary>
		[ProtoMember(5, IsRequired = true)]
		public  SMDMaiDianData Data
		{
			get 
			{
				return _Data;
			}
			set
			{
				_Data = value;
				DataHasVal = true;
			}
		}
		public bool DataSpecified
		{
			get 
			{
				return this.Data != null && DataHasVal;
			}
		}
	}
	/// <summary>
	/// Request with two ints: Action at field 1 and Param at field 2.
	/// </summary>
	[Message(1745)]	
	[ProtoContract]
	public class CG_Privilege_Ask 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(2, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}
	/// <summary>
	/// Reply with the request's two ints at the same numbers, followed by two repeated message
	/// fields.
	/// </summary>
	[Message(1746)]	
	[ProtoContract]
	public class GC_Privilege_Ret 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(2, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
		/// <summary>
		/// Repeated fields 3 and 4 both start empty. A reply carrying no entries leaves them empty
		/// rather than null.
		/// </summary>
		[ProtoMember(3, TypeName="Shark.SMDPrivilegeUnit")]
		public  List<SMDPrivilegeUnit> PrivilegeList = new List<SMDPrivilegeUnit>();

		[ProtoMember(4, TypeName="Shark.SMDDirectPurchaseDailyGift")]
		public  List<SMDDirectPurchaseDailyGift> DailyGift = new List<SMDDirectPurchaseDailyGift>();

	}


	/// <summary>
	/// Request with one int, Id, at field 1.
	/// </summary>
	[Message(1747)]	
	[ProtoContract]
	public class CG_ActiveSuit_Ask 
	{		
		private bool IdHasVal = false;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public  int Id
		{
			get 
			{
				return _Id;
			}
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get 
			{
				var __default = this.Id;
				return IdHasVal;
			}
		}
	}


	/// <summary>
	/// Carries one SMDWuShuangSuit at field 1. GC_RongYaoStarUpdate_Ret below has the same layout
	/// and type.
	/// </summary>
	[Message(1748)]	
	[ProtoContract]
	public class GC_ActiveSuit_Ret 
	{		
		private bool DataHasVal = false;
		public SMDWuShuangSuit _Data;
		[ProtoMember(1, IsRequired = true)]
		public  SMDWuShuangSuit Data
		{
			get 
			{
				return _Data;
			}
			set
			{
				_Data = value;
				DataHasVal = true;
			}
		}
		public bool DataSpecified
		{
			get 
			{
				// A null Data is reported as unspecified even when it was assigned through the
				// setter.
				return this.Data != null && DataHasVal;
			}
		}
	}


	/// <summary>
	/// Request with a single int Id at field 1. GC_BloodLongHunShow_Ret below has the identical
	/// layout.
	/// </summary>
	[Message(1749)]	
	[ProtoContract]
	public class CG_BloodLongHunShow_Ask 
	{		
		private bool IdHasVal = false;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public  int Id
		{
			get 
			{
				return _Id;
			}
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get 
			{
				var __default = this.Id;
				return IdHasVal;
			}
		}
	}


	/// <summary>
	/// Same one-field layout as CG_BloodLongHunShow_Ask: Id at field 1, tracked by IdHasVal.
	/// </summary>
	[Message(1750)]	
	[ProtoContract]
	public class GC_BloodLongHunShow_Ret 
	{		
		private bool IdHasVal = false;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public  int Id
		{
			get 
			{
				return _Id;
			}
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get 
			{
				var __default = this.Id;
				return IdHasVal;
			}
		}
	}

	//装备熔铸升星
	[Message(1751)]	
	[ProtoContract]
	public class CG_RongYaoStarUpdate_Ask 
	{		
		/// <summary>
		/// Request with a single int Id at field 1, tracked by the usual HasVal flag.
		/// </summary>
		private bool IdHasVal = false;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public  int Id
		{
			get 
			{
				return _Id;
			}
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get 
			{
				var __default = this.Id;
				return IdHasVal;
			}
		}
	}

	//装备熔铸升星
	[Message(1752)]	
	[ProtoContract]
	public class GC_RongYaoStarUpdate_Ret 
	{		
		/// <summary>
		/// Same shape as GC_ActiveSuit_Ret: one SMDWuShuangSuit at field 1, with DataSpecified
		/// false while it is null.
		/// </summary>
		private bool DataHasVal = false;
		public SMDWuShuangSuit _Data;
		[ProtoMember(1, IsRequired = true)]
		public  SMDWuShuangSuit Data
		{
			get 
			{
				return _Data;
			}
			set
			{
				_Data = value;
				DataHasVal = true;
			}
		}
		public bool DataSpecified
		{
			get 
			{
				return this.Data != null && DataHasVal;
			}
		}
	}

	/// <summary>
	/// Request with one int, RequestType, at field 1. CG_NiuDanJi_Ask below has the same layout.
	/// </summary>
	[Message(1753)]	
	[ProtoContract]
	public class CG_JianBaoGe_Ask 
	{		
		private bool RequestTypeHasVal = false;
		public int _RequestType;
		[ProtoMember(1, IsRequired = true)]
		public  int RequestType
		{
			get 
			{
				return _RequestType;
			}
			set
			{
				_RequestType = value;
				RequestTypeHasVal = true;
			}
		}
		public bool RequestTypeSpecified
		{
			get 
			{
				var __default = this.RequestType;
				return RequestTypeHasVal;
			}
		}
	}

	/// <summary>
	/// Reply with an int Result at field 1 and two int lists at fields 2 and 3.
	/// </summary>
	[Message(1754)]	
	[ProtoContract]
	public class GC_JianBaoGe_Ret 
	{		
		private bool ResultHasVal = false;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public  int Result
		{
			get 
			{
				return _Result;
			}
			set
			{
				_Result = value;
				ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get 
			{
				var __default = this.Result;
				return ResultHasVal;
			}
		}
		/// <summary>
		/// ItemId and ItemCount are independent repeated fields. Their lengths are not tied
		/// together here, so code that pairs entries by index must check both counts.
		/// </summary>
		[ProtoMember(2, TypeName="Shark.int")]
		public  List<int> ItemId = new List<int>();

		[ProtoMember(3, TypeName="Shark.int")]
		public  List<int> ItemCount = new List<int>();

	}

	/// <summary>
	/// Same layout as CG_JianBaoGe_Ask: RequestType at field 1.
	/// </summary>
	[Message(1755)]	
	[ProtoContract]
	public class CG_NiuDanJi_Ask 
	{		
		private bool RequestTypeHasVal = false;
		public int _RequestType;
		[ProtoMember(1, IsRequired = true)]
		public  int RequestType
		{
			get 
			{
				return _RequestType;
			}
			set
			{
				_RequestType = value;
				RequestTypeHasVal = true;
			}
		}
		public bool RequestTypeSpecified
		{
			get 
			{
				var __default = this.RequestType;
				return RequestTypeHasVal;
			}
		}
	}

	/// <summary>
	/// Same layout as GC_JianBaoGe_Ret: an int Result followed by two int lists at fields 2 and 3.
	/// </summary>
	[Message(1756)]	
	[ProtoContract]
	public class GC_NiuDanJi_Ret 
	{		
		private bool ResultHasVal = false;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public  int Result
		{
			get 
			{
				return _Result;
			}
			set
			{
				_Result = value;
				ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get 
			{
				var __default = this.Result;
				return ResultHasVal;
			}
		}
		[ProtoMember(2, TypeName="Shark.int")]
		public  List<int> ItemId = new List<int>();

		[ProtoMember(3, TypeName="Shark.int")]
		public  List<int> ItemCount = new List<int>();

	}

	//请求扭蛋记录
	[Message(1757)]	
	[ProtoContract]
	public class CG_OpenNiuDanJi_Ask 
	{		
	}

	//扭蛋奖励没的记录返回
	[Message(1758)]	
	[ProtoContract]
	public class GC_OpenNiuDanJi_Ret 
	{		
		/// <summary>
		/// Repeated field 1 of SMDRewardDrop entries. It starts empty, and received entries are
		/// appended in wire order.
		/// </summary>
		[ProtoMember(1, TypeName="Shark.SMDRewardDrop")]
		public  List<SMDRewardDrop> NiuDanJiBigRecord = new List<SMDRewardDrop>();

	}

	/// <summary>
	/// Carries two strings. Each string's Specified property needs both a non-null value and a
	/// prior set.
	/// </summary>
	[Message(1759)]	
	[ProtoContract]
	public class GC_SyncPlayerCreateTime 
	{		
		private bool PlayerCreateTimeHasVal = false;
		/// <summary>
		/// The time is held as text. This class does no parsing or format check on it.
		/// </summary>
		public string _PlayerCreateTime;
		[ProtoMember(1, IsRequired = true)]
		public  string PlayerCreateTime
		{
			get 
			{
				return _PlayerCreateTime;
			}
			set
			{
				_PlayerCreateTime = value;
				PlayerCreateTimeHasVal = true;
			}
		}
		public bool PlayerCreateTimeSpecified
		{
			get 
			{
				return this.PlayerCreateTime != null && PlayerCreateTimeHasVal;
			}
		}
		/// <summary>
		/// PlayerGuid uses the same null-aware Specified rule as PlayerCreateTime.
		/// </summary>
		private bool PlayerGuidHasVal = false;
		public string _PlayerGuid;
		[ProtoMember(2, IsRequired = true)]
		public  string PlayerGuid
		{
			get 
			{
				return _PlayerGuid;
			}
			set
			{
				_PlayerGuid = value;
				PlayerGuidHasVal = true;
			}
		}
		public bool PlayerGuidSpecified
		{
			get 
			{
				return this.PlayerGuid != null && PlayerGuidHasVal;
			}
		}
	}

	/// <summary>
	/// Request with three ints at fields 1 to 3: Action, ActivityId and Param, the same layout as
	/// CG_ActivityPray_Ask.
	/// </summary>
	[Message(1760)]	
	[ProtoContract]
	public class CG_MergeRankActivity_Ask 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}

	/// <summary>
	/// Reply that echoes the request's three ints at the same numbers and adds two optional
	/// messages.
	/// </summary>
	[Message(1761)]	
	[ProtoContract]
	public class GC_MergeRankActivity_Ret 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
		private bool DataHasVal = false;
		public SMDRankActivityData _Data;
		/// <summary>
		/// Fields 4 and 5 are both IsRequired = false. Either may be absent on its own, leaving
		/// that property null and its Specified property false.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public  SMDRankActivityData Data
		{
			get 
			{
				return _Data;
			}
			set
			{
				_Data = value;
				DataHasVal = true;
			}
		}
		public bool DataSpecified
		{
			get 
			{
				return this.Data != null && DataHasVal;
			}
		}
		private bool UnitHasVal = false;
		public SMDRankUnit _Unit;
		[ProtoMember(5, IsRequired = false)]
		public  SMDRankUnit Unit
		{
			get 
			{
				return _Unit;
			}
			set
			{
				_Unit = value;
				UnitHasVal = true;
			}
		}
		public bool UnitSpecified
		{
			get 
			{
				return this.Unit != null && UnitHasVal;
			}
		}
	}

	/// <summary>
	/// Request with the same three-int layout as CG_MergeRankActivity_Ask.
	/// </summary>
	[Message(1762)]	
	[ProtoContract]
	public class CG_MergeRechargeActivity_Ask 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}

	/// <summary>
	/// Reply with the request's three ints plus one SMDRechargeActivityData at field 4.
	/// </summary>
	[Message(1763)]	
	[ProtoContract]
	public class GC_MergeRechargeActivity_Ret 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
		private bool DataHasVal = false;
		public SMDRechargeActivityData _Data;
		/// <summary>
		/// Here field 4 is marked IsRequired = true, whereas GC_MergeRankActivity_Ret marks its
		/// field 4 optional. A null value still makes DataSpecified false.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public  SMDRechargeActivityData Data
		{
			get 
			{
				return _Data;
			}
			set
			{
				_Data = value;
				DataHasVal = true;
			}
		}
		public bool DataSpecified
		{
			get 
			{
				return this.Data != null && DataHasVal;
			}
		}
	}

	/// <summary>
	/// Request with three ints at fields 1 to 3, the same layout as CG_MergeRechargeActivity_Ask.
	/// </summary>
	[Message(1764)]	
	[ProtoContract]
	public class CG_RechargeActivity_Ask 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}

	/// <summary>
	/// Reply with the request's three ints at the same numbers plus a list of
	/// SMDRechargeActivityData.
	/// </summary>
	[Message(1765)]	
	[ProtoContract]
	public class GC_RechargeActivity_Ret 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
		/// <summary>
		/// Repeated field 4 holds several entries, while GC_MergeRechargeActivity_Ret carries a
		/// single one at the same number. The two layouts are not interchangeable.
		/// </summary>
		[ProtoMember(4, TypeName="Shark.SMDRechargeActivityData")]
		public  List<SMDRechargeActivityData> DataList = new List<SMDRechargeActivityData>();

	}

	/// <summary>
	/// Request with three ints at fields 1 to 3: Action, ActivityId and Param, each present only
	/// after its setter has run.
	/// </summary>
	[Message(1766)]	
	[ProtoContract]
	public class CG_ActivityZaDan_Ask 
	{		
		private bool ActionHasVal = false;
		public int _Action;
		[ProtoMember(1, IsRequired = true)]
		public  int Action
		{
			get 
			{
				return _Action;
			}
			set
			{
				_Action = value;
				ActionHasVal = true;
			}
		}
		public bool ActionSpecified
		{
			get 
			{
				var __default = this.Action;
				return ActionHasVal;
			}
		}
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(2, IsRequired = true)]
		public  int ActivityId
		{
			get 
			{
				return _ActivityId;
			}
			set
			{
				_ActivityId = value;
				ActivityIdHasVal = true;
			}
		}
		public bool ActivityIdSpecified
		{
			get 
			{
				var __default = this.ActivityId;
				return ActivityIdHasVal;
			}
		}
		/// <summary>
		/// Param is field 3. Like the other ints in this class, it stays unspecified until assigned
		/// through the property.
		/// </summary>
		private bool ParamHasVal = false;
		public int _Param;
		[ProtoMember(3, IsRequired = true)]
		public  int Param
		{
			get 
			{
				return _Param;
			}
			set
			{
				_Param = value;
				ParamHasVal = true;
			}
		}
		public bool ParamSpecified
		{
			get 
			{
				var __default = this.Param;
				return ParamHasVal;
			}
		}
	}
}
