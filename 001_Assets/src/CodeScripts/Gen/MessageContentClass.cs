/*
 * Declares protobuf-net message contracts, one class per message, each tagged with a Message
 * number (1535 to 1573 here, in order) and ProtoContract so protobuf-net can read and write it.
 * Most numbers pair a CG_ class with the GC_ class of the same stem that follows it, though some
 * GC_ classes stand alone and some classes carry no fields at all. Every scalar or sub-message
 * member uses the same scheme: a public backing field, a property whose setter also raises a
 * private HasVal flag, and a read-only Specified property built from that flag. List members are
 * plain public fields, created empty. The classes hold data only and have no methods, so the order
 * of calls matters only to the code that sends and receives them.
 */
using System;
using System.Collections.Generic;
using Common.Value;
using Common.ServerConfig;

namespace Shark
{
	/// <summary>
	/// Defines the shared member pattern that the rest of the file repeats. Each ProtoMember tag (1
	/// and 2 here) is the number that goes on the wire, and the Name text does not. Changing a tag,
	/// or reusing it for another member, breaks decoding with any peer that still uses the old
	/// layout.
	/// </summary>
	[Message(1535)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_UpOrLockSoulPower
	{
		/// <summary>
		/// Starts false and is raised only by the Type setter. It is never lowered again, so
		/// writing the default 0 through the property still counts as set.
		/// </summary>
		private bool TypeHasVal = false;
		/// <summary>
		/// Is public, so code that assigns _Type directly skips the setter and leaves TypeHasVal
		/// false. TypeSpecified then reports false even though _Type holds a value, so assignments
		/// should go through Type.
		/// </summary>
		public int _Type = default(int);
		/// <summary>
		/// With TwosComplement the int is written as a plain varint, not ZigZag. A value of 5 takes
		/// one byte, but -1 is sign-extended to 64 bits and takes ten bytes. IsRequired false lets
		/// protobuf-net leave out a value equal to the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			// protobuf-net fills the decoded value in through this setter, because the ProtoMember
			// attribute sits on the property. As a result, any field present in the incoming bytes
			// also raises TypeHasVal.
			set { _Type = value; TypeHasVal = true; }
		}
		/// <summary>
		/// Because int is a value type, the comparison with null always holds. The result therefore
		/// depends on TypeHasVal alone: false on a new instance, and true after any assignment
		/// through Type, including Type = 0. protobuf-net can consult a member named after the
		/// field plus Specified when it decides whether to write that field.
		/// </summary>
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		private bool TableIdHasVal = false;
		public int _TableId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"TableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TableId
		{
			get { return _TableId; }
			set { _TableId = value; TableIdHasVal = true; }
		}
		/// <summary>
		/// Follows the same rule as TypeSpecified, so it reports only whether TableId was ever
		/// assigned through its property.
		/// </summary>
		public bool TableIdSpecified { get { return TableId != null && TableIdHasVal; } }
	}
	
	[Message(1536)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_DecomposeSoulPower
	{
		/// <summary>
		/// Is a repeated field with no IsPacked setting, so protobuf-net writes each element with
		/// its own tag-1 header and varint. Three ids become three tag and value pairs, and an
		/// empty list writes nothing. The list starts non-null, and decoded elements are added to
		/// it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"DecomposeIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName="Shark.long")]
		public List<long> DecomposeIdList = new List<long>();
	}
	
	/// <summary>
	/// Has no members, so its protobuf body is zero bytes long. Only the class itself, with its
	/// Message number, sets it apart from the other empty classes in this file.
	/// </summary>
	[Message(1537)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYunUserData_Ask
	{
	}
	
	[Message(1538)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunUserData_Ret
	{
		private bool XingYunUserDataHasVal = false;
		public SMDXingYunUserData _XingYunUserData = default(SMDXingYunUserData);
		/// <summary>
		/// Marked IsRequired, so protobuf-net writes the member even when its contents equal the
		/// defaults. SMDXingYunUserData is encoded as a nested length-prefixed message under tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"XingYunUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDXingYunUserData XingYunUserData
		{
			get { return _XingYunUserData; }
			set { _XingYunUserData = value; XingYunUserDataHasVal = true; }
		}
		/// <summary>
		/// For a reference member, the check against null does matter. Assigning null through the
		/// property raises the flag, but Specified still returns false. Specified becomes true only
		/// once a non-null object has been assigned or decoded.
		/// </summary>
		public bool XingYunUserDataSpecified { get { return XingYunUserData != null && XingYunUserDataHasVal; } }
	}
	
	[Message(1539)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYunExtra_Ask
	{
		/// <summary>
		/// The spelling RepleaceGuideEventId is carried as it stands in the property, the backing
		/// field, the flag and the wire Name. Renaming the C# members does not change the encoded
		/// bytes, since only tag 1 is written.
		/// </summary>
		private bool RepleaceGuideEventIdHasVal = false;
		public int _RepleaceGuideEventId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"RepleaceGuideEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RepleaceGuideEventId
		{
			get { return _RepleaceGuideEventId; }
			set { _RepleaceGuideEventId = value; RepleaceGuideEventIdHasVal = true; }
		}
		public bool RepleaceGuideEventIdSpecified { get { return RepleaceGuideEventId != null && RepleaceGuideEventIdHasVal; } }
	}
	
	/// <summary>
	/// Mixes required and optional members. Tags 1, 3 and 4 are IsRequired, while tag 2 is
	/// optional, so XingYunBlessEvent may be absent and leave XingYunBlessEventSpecified false
	/// after decoding.
	/// </summary>
	[Message(1540)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunExtra_Ret
	{
		/// <summary>
		/// Is raised by the setter just below, including when protobuf-net decodes tag 1.
		/// </summary>
		private bool XingYunExtraDataHasVal = false;
		public SMDExtractXingYunGuideEventData _XingYunExtraData = default(SMDExtractXingYunGuideEventData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"XingYunExtraData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDExtractXingYunGuideEventData XingYunExtraData
		{
			get { return _XingYunExtraData; }
			set { _XingYunExtraData = value; XingYunExtraDataHasVal = true; }
		}
		public bool XingYunExtraDataSpecified { get { return XingYunExtraData != null && XingYunExtraDataHasVal; } }
		/// <summary>
		/// Stays false when tag 2 is not in the received bytes. In that case _XingYunBlessEvent
		/// keeps its default of null.
		/// </summary>
		private bool XingYunBlessEventHasVal = false;
		public SMDXingYunBlessEventData _XingYunBlessEvent = default(SMDXingYunBlessEventData);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"XingYunBlessEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDXingYunBlessEventData XingYunBlessEvent
		{
			get { return _XingYunBlessEvent; }
			set { _XingYunBlessEvent = value; XingYunBlessEventHasVal = true; }
		}
		public bool XingYunBlessEventSpecified { get { return XingYunBlessEvent != null && XingYunBlessEventHasVal; } }
		/// <summary>
		/// Tag 3 is IsRequired, so a lucky value of 0 is still written instead of being dropped as
		/// a default.
		/// </summary>
		private bool XingYunCurLuckyValueHasVal = false;
		public int _XingYunCurLuckyValue = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"XingYunCurLuckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunCurLuckyValue
		{
			get { return _XingYunCurLuckyValue; }
			set { _XingYunCurLuckyValue = value; XingYunCurLuckyValueHasVal = true; }
		}
		public bool XingYunCurLuckyValueSpecified { get { return XingYunCurLuckyValue != null && XingYunCurLuckyValueHasVal; } }
		/// <summary>
		/// Tag 4 shares the TwosComplement varint encoding with tag 3, so both fields take ten
		/// bytes each when negative.
		/// </summary>
		private bool XingYunExtraCountHasVal = false;
		public int _XingYunExtraCount = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"XingYunExtraCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunExtraCount
		{
			get { return _XingYunExtraCount; }
			set { _XingYunExtraCount = value; XingYunExtraCountHasVal = true; }
		}
		public bool XingYunExtraCountSpecified { get { return XingYunExtraCount != null && XingYunExtraCountHasVal; } }
		/// <summary>
		/// Holds nested messages of the same type as XingYunExtraData at tag 1, written one element
		/// per tag-5 entry. The list is created empty, so callers can add to it without a null
		/// check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name = @"XingYunExtraGuideEventList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDExtractXingYunGuideEventData")]
		public List<SMDExtractXingYunGuideEventData> XingYunExtraGuideEventList = new List<SMDExtractXingYunGuideEventData>();
	}
	
	/// <summary>
	/// Carries no fields, like the other empty classes here, and serializes to an empty body.
	/// </summary>
	[Message(1541)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYunGetBlessEventReward_Ask
	{
	}
	
	[Message(1542)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunGetBlessEventReward_Ret
	{
		private bool IsSuccessHasVal = false;
		/// <summary>
		/// A bool with DataFormat.Default is encoded as a varint 0 or 1. Because tag 1 is
		/// IsRequired, a false result is still written.
		/// </summary>
		public bool _IsSuccess = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"IsSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsSuccess
		{
			get { return _IsSuccess; }
			set { _IsSuccess = value; IsSuccessHasVal = true; }
		}
		/// <summary>
		/// The comparison of a bool with null always holds, so this reflects only whether IsSuccess
		/// was assigned or decoded.
		/// </summary>
		public bool IsSuccessSpecified { get { return IsSuccess != null && IsSuccessHasVal; } }
	}
	
	[Message(1543)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYunAcceptGuideEvent_Ask
	{
		/// <summary>
		/// Its single field, tag 1, is IsRequired, unlike the optional ints in
		/// CG_UpOrLockSoulPower.
		/// </summary>
		private bool GuideEventIdHasVal = false;
		public int _GuideEventId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"GuideEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GuideEventId
		{
			get { return _GuideEventId; }
			set { _GuideEventId = value; GuideEventIdHasVal = true; }
		}
		public bool GuideEventIdSpecified { get { return GuideEventId != null && GuideEventIdHasVal; } }
	}
	
	[Message(1544)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunAcceptGuideEvent_Ret
	{
		/// <summary>
		/// Tags 1 to 3 of this class are all IsRequired ints, so every encoded instance carries all
		/// three, even when a value is 0.
		/// </summary>
		private bool XingYunDailyFortuneHasVal = false;
		public int _XingYunDailyFortune = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"XingYunDailyFortune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunDailyFortune
		{
			get { return _XingYunDailyFortune; }
			set { _XingYunDailyFortune = value; XingYunDailyFortuneHasVal = true; }
		}
		public bool XingYunDailyFortuneSpecified { get { return XingYunDailyFortune != null && XingYunDailyFortuneHasVal; } }
		private bool XingYunTotalFortuneHasVal = false;
		public int _XingYunTotalFortune = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"XingYunTotalFortune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunTotalFortune
		{
			get { return _XingYunTotalFortune; }
			set { _XingYunTotalFortune = value; XingYunTotalFortuneHasVal = true; }
		}
		public bool XingYunTotalFortuneSpecified { get { return XingYunTotalFortune != null && XingYunTotalFortuneHasVal; } }
		private bool XingYunGuideEventIdHasVal = false;
		public int _XingYunGuideEventId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"XingYunGuideEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunGuideEventId
		{
			get { return _XingYunGuideEventId; }
			set { _XingYunGuideEventId = value; XingYunGuideEventIdHasVal = true; }
		}
		public bool XingYunGuideEventIdSpecified { get { return XingYunGuideEventId != null && XingYunGuideEventIdHasVal; } }
	}
	
	[Message(1545)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYunGetMissionReward_Ask
	{
		/// <summary>
		/// Has the same layout as the GC_XingYunGetMissionReward_Ret class that follows, with
		/// MissionId as a required tag-1 int, so the two bodies encode to identical bytes for the
		/// same value.
		/// </summary>
		private bool MissionIdHasVal = false;
		public int _MissionId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionId
		{
			get { return _MissionId; }
			set { _MissionId = value; MissionIdHasVal = true; }
		}
		public bool MissionIdSpecified { get { return MissionId != null && MissionIdHasVal; } }
	}
	
	[Message(1546)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunGetMissionReward_Ret
	{
		/// <summary>
		/// Repeats the MissionId layout of the class above; the flag and Specified rules work the
		/// same way.
		/// </summary>
		private bool MissionIdHasVal = false;
		public int _MissionId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionId
		{
			get { return _MissionId; }
			set { _MissionId = value; MissionIdHasVal = true; }
		}
		public bool MissionIdSpecified { get { return MissionId != null && MissionIdHasVal; } }
	}
	
	[Message(1547)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunGuideEventFinishState_Ret
	{
		/// <summary>
		/// Puts XingYunTotalFortune at tag 1 here, while GC_XingYunAcceptGuideEvent_Ret puts it at
		/// tag 2. Tags are numbered per class, so the same name can sit at different wire
		/// positions.
		/// </summary>
		private bool XingYunTotalFortuneHasVal = false;
		public int _XingYunTotalFortune = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"XingYunTotalFortune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunTotalFortune
		{
			get { return _XingYunTotalFortune; }
			set { _XingYunTotalFortune = value; XingYunTotalFortuneHasVal = true; }
		}
		public bool XingYunTotalFortuneSpecified { get { return XingYunTotalFortune != null && XingYunTotalFortuneHasVal; } }
		/// <summary>
		/// Tracks the bool at tag 2. Since the field is IsRequired, a false state is still written
		/// as a varint 0.
		/// </summary>
		private bool XingYunGuideEventStateHasVal = false;
		public bool _XingYunGuideEventState = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"XingYunGuideEventState", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool XingYunGuideEventState
		{
			get { return _XingYunGuideEventState; }
			set { _XingYunGuideEventState = value; XingYunGuideEventStateHasVal = true; }
		}
		public bool XingYunGuideEventStateSpecified { get { return XingYunGuideEventState != null && XingYunGuideEventStateHasVal; } }
		/// <summary>
		/// XingYunDailyFortune is at tag 3 here, but at tag 1 in GC_XingYunAcceptGuideEvent_Ret.
		/// </summary>
		private bool XingYunDailyFortuneHasVal = false;
		public int _XingYunDailyFortune = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"XingYunDailyFortune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunDailyFortune
		{
			get { return _XingYunDailyFortune; }
			set { _XingYunDailyFortune = value; XingYunDailyFortuneHasVal = true; }
		}
		public bool XingYunDailyFortuneSpecified { get { return XingYunDailyFortune != null && XingYunDailyFortuneHasVal; } }
	}
	
	[Message(1548)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UseItemAddXingYunFortuneValue_Ret
	{
		/// <summary>
		/// Has a single required int at tag 1, so the encoded body is never empty, even when the
		/// value is 0.
		/// </summary>
		private bool XingYunCurFortuneValueHasVal = false;
		public int _XingYunCurFortuneValue = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"XingYunCurFortuneValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int XingYunCurFortuneValue
		{
			get { return _XingYunCurFortuneValue; }
			set { _XingYunCurFortuneValue = value; XingYunCurFortuneValueHasVal = true; }
		}
		public bool XingYunCurFortuneValueSpecified { get { return XingYunCurFortuneValue != null && XingYunCurFortuneValueHasVal; } }
	}
	
	[Message(1549)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYunMissionData_Ret
	{
		/// <summary>
		/// Holds only a repeated nested-message list, so an instance with an empty list encodes to
		/// zero bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"XingYunMissionList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDXingYunMissionData")]
		public List<SMDXingYunMissionData> XingYunMissionList = new List<SMDXingYunMissionData>();
	}
	
	[Message(1550)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XianYuZhiYiUnlockOrLevel
	{
		/// <summary>
		/// Both members of this class are optional (IsRequired false), so either one may be absent
		/// after decoding and leave its Specified false.
		/// </summary>
		private bool TabIdHasVal = false;
		public int _TabId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"TabId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TabId
		{
			get { return _TabId; }
			set { _TabId = value; TabIdHasVal = true; }
		}
		public bool TabIdSpecified { get { return TabId != null && TabIdHasVal; } }
		/// <summary>
		/// IsCostCastCard defaults to false. A received message without tag 2 therefore reads as
		/// false with IsCostCastCardSpecified false, which differs from a sender that wrote false
		/// explicitly.
		/// </summary>
		private bool IsCostCastCardHasVal = false;
		public bool _IsCostCastCard = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"IsCostCastCard", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsCostCastCard
		{
			get { return _IsCostCastCard; }
			set { _IsCostCastCard = value; IsCostCastCardHasVal = true; }
		}
		public bool IsCostCastCardSpecified { get { return IsCostCastCard != null && IsCostCastCardHasVal; } }
	}
	
	[Message(1551)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XianYuZhiYiUnlockOrLevel
	{
		/// <summary>
		/// The optional nested message under tag 1 stays null, and XianYuZhiYiDataSpecified stays
		/// false, when tag 1 is absent.
		/// </summary>
		private bool XianYuZhiYiDataHasVal = false;
		public SMDXianYuZhiYiData _XianYuZhiYiData = default(SMDXianYuZhiYiData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"XianYuZhiYiData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDXianYuZhiYiData XianYuZhiYiData
		{
			get { return _XianYuZhiYiData; }
			set { _XianYuZhiYiData = value; XianYuZhiYiDataHasVal = true; }
		}
		public bool XianYuZhiYiDataSpecified { get { return XianYuZhiYiData != null && XianYuZhiYiDataHasVal; } }
	}
	
	[Message(1552)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_DecomposeXianYuZhiYi
	{
		/// <summary>
		/// Has the same wire shape as GC_DecomposeXianYuZhiYi: one unpacked list of long varints
		/// under tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"DecomposeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName="Shark.long")]
		public List<long> DecomposeList = new List<long>();
	}
	
	[Message(1553)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_DecomposeXianYuZhiYi
	{
		/// <summary>
		/// Because the list is always created, a decoded message with no tag-1 entries leaves an
		/// empty list, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"DecomposeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName="Shark.long")]
		public List<long> DecomposeList = new List<long>();
	}
	
	[Message(1554)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChangeJobSixRequest_Ask
	{
		/// <summary>
		/// Type at tag 1 is IsRequired, while Index at tag 2 is optional. Senders that leave Index
		/// unset can skip it, and readers can tell the difference through IndexSpecified.
		/// </summary>
		private bool TypeHasVal = false;
		public int _Type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true; }
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		private bool IndexHasVal = false;
		public int _Index = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set { _Index = value; IndexHasVal = true; }
		}
		public bool IndexSpecified { get { return Index != null && IndexHasVal; } }
	}
	
	[Message(1555)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ChangeJobSixUnlockItem_Ret
	{
		/// <summary>
		/// The nested item at tag 1 is optional and the int at tag 2 is required, so a decoded
		/// message may carry Type alone with ChangeJobSixItem null.
		/// </summary>
		private bool ChangeJobSixItemHasVal = false;
		public SMDChangeJobSixItemData _ChangeJobSixItem = default(SMDChangeJobSixItemData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ChangeJobSixItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDChangeJobSixItemData ChangeJobSixItem
		{
			get { return _ChangeJobSixItem; }
			set { _ChangeJobSixItem = value; ChangeJobSixItemHasVal = true; }
		}
		public bool ChangeJobSixItemSpecified { get { return ChangeJobSixItem != null && ChangeJobSixItemHasVal; } }
		private bool TypeHasVal = false;
		public int _Type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true; }
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
	}
	
	[Message(1556)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BaoLunLuckyDraw
	{
		/// <summary>
		/// The lowercase n prefix is used as it stands in the field, the flag, the property and the
		/// wire Name.
		/// </summary>
		private bool nDrawTypeHasVal = false;
		public int _nDrawType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nDrawType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nDrawType
		{
			get { return _nDrawType; }
			set { _nDrawType = value; nDrawTypeHasVal = true; }
		}
		public bool nDrawTypeSpecified { get { return nDrawType != null && nDrawTypeHasVal; } }
	}
	
	[Message(1557)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BaoLunLuckyDraw
	{
		/// <summary>
		/// Is declared before the property block but still encodes at tag 1. protobuf-net orders
		/// output by tag, not by declaration order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"addGlobalList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.BaoLunDrawNotice")]
		public List<BaoLunDrawNotice> addGlobalList = new List<BaoLunDrawNotice>();

		/// <summary>
		/// BaoLunData is IsRequired at tag 2. Its Specified check also needs a non-null object, so
		/// assigning null leaves it false.
		/// </summary>
		private bool BaoLunDataHasVal = false;
		public SMDZhuTianBaoLunData _BaoLunData = default(SMDZhuTianBaoLunData);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"BaoLunData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDZhuTianBaoLunData BaoLunData
		{
			get { return _BaoLunData; }
			set { _BaoLunData = value; BaoLunDataHasVal = true; }
		}
		public bool BaoLunDataSpecified { get { return BaoLunData != null && BaoLunDataHasVal; } }
	}
	
	[Message(1558)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetBaoLunData
	{
	}
	
	/// <summary>
	/// Has the same tags and types as GC_BaoLunLuckyDraw, so the two bodies are byte-compatible.
	/// Only the list's C# name differs, and that name is not encoded.
	/// </summary>
	[Message(1559)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GetBaoLunData
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"GlobalNoticeList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.BaoLunDrawNotice")]
		public List<BaoLunDrawNotice> GlobalNoticeList = new List<BaoLunDrawNotice>();

		private bool BaoLunDataHasVal = false;
		public SMDZhuTianBaoLunData _BaoLunData = default(SMDZhuTianBaoLunData);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"BaoLunData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDZhuTianBaoLunData BaoLunData
		{
			get { return _BaoLunData; }
			set { _BaoLunData = value; BaoLunDataHasVal = true; }
		}
		public bool BaoLunDataSpecified { get { return BaoLunData != null && BaoLunDataHasVal; } }
	}
	
	[Message(1560)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AddBaoLunTotalYuanBaoNum
	{
		/// <summary>
		/// All three ints in this class are IsRequired, so every encoded instance holds tags 1, 2
		/// and 3.
		/// </summary>
		private bool MoneyNumHasVal = false;
		public int _MoneyNum = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MoneyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MoneyNum
		{
			get { return _MoneyNum; }
			set { _MoneyNum = value; MoneyNumHasVal = true; }
		}
		public bool MoneyNumSpecified { get { return MoneyNum != null && MoneyNumHasVal; } }
		/// <summary>
		/// Like the other ints, it uses TwosComplement, so values from 0 to 127 fit in one byte
		/// after the tag.
		/// </summary>
		private bool DrawUseNumHasVal = false;
		public int _DrawUseNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"DrawUseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DrawUseNum
		{
			get { return _DrawUseNum; }
			set { _DrawUseNum = value; DrawUseNumHasVal = true; }
		}
		public bool DrawUseNumSpecified { get { return DrawUseNum != null && DrawUseNumHasVal; } }
		private bool TotalDrawNumHasVal = false;
		public int _TotalDrawNum = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"TotalDrawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TotalDrawNum
		{
			get { return _TotalDrawNum; }
			set { _TotalDrawNum = value; TotalDrawNumHasVal = true; }
		}
		public bool TotalDrawNumSpecified { get { return TotalDrawNum != null && TotalDrawNumHasVal; } }
	}
	
	[Message(1561)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_LingGangXuLingLevelUp_Ask
	{
		/// <summary>
		/// Id, Type and Option are all IsRequired, so a zero Option is still written.
		/// </summary>
		private bool IdHasVal = false;
		public int _Id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true; }
		}
		public bool IdSpecified { get { return Id != null && IdHasVal; } }
		private bool TypeHasVal = false;
		public int _Type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true; }
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		private bool OptionHasVal = false;
		public int _Option = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Option
		{
			get { return _Option; }
			set { _Option = value; OptionHasVal = true; }
		}
		public bool OptionSpecified { get { return Option != null && OptionHasVal; } }
	}
	
	[Message(1562)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_LingGangXuLingLevelUp_Ret
	{
		private bool IdHasVal = false;
		public int _Id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true; }
		}
		public bool IdSpecified { get { return Id != null && IdHasVal; } }
		private bool TypeHasVal = false;
		public int _Type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true; }
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		/// <summary>
		/// Success at tag 3 is a required bool, encoded as a varint 0 or 1.
		/// </summary>
		private bool SuccessHasVal = false;
		public bool _Success = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Success", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Success
		{
			get { return _Success; }
			set { _Success = value; SuccessHasVal = true; }
		}
		public bool SuccessSpecified { get { return Success != null && SuccessHasVal; } }
		/// <summary>
		/// LingWuCount is the only optional member here, so readers should check
		/// LingWuCountSpecified before relying on a 0.
		/// </summary>
		private bool LingWuCountHasVal = false;
		public int _LingWuCount = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"LingWuCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LingWuCount
		{
			get { return _LingWuCount; }
			set { _LingWuCount = value; LingWuCountHasVal = true; }
		}
		public bool LingWuCountSpecified { get { return LingWuCount != null && LingWuCountHasVal; } }
	}
	
	[Message(1563)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetLingGangXuLing
	{
	}
	
	[Message(1564)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncLingGangXuLingData
	{
		/// <summary>
		/// Holds one required nested message. A reader sees LingGangXuLingSpecified false only if
		/// the object arrived null or was never set.
		/// </summary>
		private bool LingGangXuLingHasVal = false;
		public SMDLingGangXuLing _LingGangXuLing = default(SMDLingGangXuLing);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"LingGangXuLing", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDLingGangXuLing LingGangXuLing
		{
			get { return _LingGangXuLing; }
			set { _LingGangXuLing = value; LingGangXuLingHasVal = true; }
		}
		public bool LingGangXuLingSpecified { get { return LingGangXuLing != null && LingGangXuLingHasVal; } }
	}
	
	[Message(1565)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_JiLingSelTreasureScene
	{
		/// <summary>
		/// Its single optional TabId may be left out, and then TabIdSpecified stays false after
		/// decoding.
		/// </summary>
		private bool TabIdHasVal = false;
		public int _TabId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"TabId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TabId
		{
			get { return _TabId; }
			set { _TabId = value; TabIdHasVal = true; }
		}
		public bool TabIdSpecified { get { return TabId != null && TabIdHasVal; } }
	}
	
	[Message(1566)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_JiLingSelTreasureScene
	{
		/// <summary>
		/// The double C in CcurTreasureSceneId is carried as it stands into the wire Name. Only tag
		/// 1 is encoded.
		/// </summary>
		private bool CcurTreasureSceneIdHasVal = false;
		public int _CcurTreasureSceneId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"CcurTreasureSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CcurTreasureSceneId
		{
			get { return _CcurTreasureSceneId; }
			set { _CcurTreasureSceneId = value; CcurTreasureSceneIdHasVal = true; }
		}
		public bool CcurTreasureSceneIdSpecified { get { return CcurTreasureSceneId != null && CcurTreasureSceneIdHasVal; } }
		private bool NextTreasureSceneIdHasVal = false;
		public int _NextTreasureSceneId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"NextTreasureSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int NextTreasureSceneId
		{
			get { return _NextTreasureSceneId; }
			set { _NextTreasureSceneId = value; NextTreasureSceneIdHasVal = true; }
		}
		public bool NextTreasureSceneIdSpecified { get { return NextTreasureSceneId != null && NextTreasureSceneIdHasVal; } }
	}
	
	[Message(1567)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_JiLingSendTreasureRewardList
	{
		/// <summary>
		/// The trailing 1 in the name is used as it stands. Elements are unpacked int varints under
		/// tag 1, and a list with no elements writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"TreasureRewardList1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName="Shark.int")]
		public List<int> TreasureRewardList1 = new List<int>();
	}
	
	[Message(1568)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_JiLingGetTreasureReward
	{
	}
	
	[Message(1569)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_JiLingGetTreasureReward
	{
		/// <summary>
		/// Is a long with TwosComplement, encoded as a 64-bit varint. Values up to 127 take one
		/// byte after the tag, and negative values take ten.
		/// </summary>
		private bool GetRewardTimeHasVal = false;
		public long _GetRewardTime = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"GetRewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GetRewardTime
		{
			get { return _GetRewardTime; }
			set { _GetRewardTime = value; GetRewardTimeHasVal = true; }
		}
		public bool GetRewardTimeSpecified { get { return GetRewardTime != null && GetRewardTimeHasVal; } }
	}
	
	[Message(1570)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_JiLingAttrExtends
	{
	}
	
	[Message(1571)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_JiLingAttrExtends
	{
		/// <summary>
		/// The only member is an optional int at tag 1, so a value of 0 may be omitted on the wire.
		/// </summary>
		private bool JiLingAttrPercentLevelHasVal = false;
		public int _JiLingAttrPercentLevel = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"JiLingAttrPercentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int JiLingAttrPercentLevel
		{
			get { return _JiLingAttrPercentLevel; }
			set { _JiLingAttrPercentLevel = value; JiLingAttrPercentLevelHasVal = true; }
		}
		public bool JiLingAttrPercentLevelSpecified { get { return JiLingAttrPercentLevel != null && JiLingAttrPercentLevelHasVal; } }
	}
	
	[Message(1572)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_JiLingWuHunLevelUp
	{
		/// <summary>
		/// The lowercase name type is used as it stands across the field, the flag, the property
		/// and the wire Name.
		/// </summary>
		private bool typeHasVal = false;
		public int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; typeHasVal = true; }
		}
		public bool typeSpecified { get { return type != null && typeHasVal; } }
	}
	
	[Message(1573)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_JiLingWuHunLevelUp
	{
		/// <summary>
		/// The nested message is encoded under tag 6, so a peer must use tag 6 for this field. A
		/// peer that reads it at tag 1 would find nothing and leave WuHunJiLingDataSpecified false.
		/// </summary>
		private bool WuHunJiLingDataHasVal = false;
		public SMDWuHunJiLingData _WuHunJiLingData = default(SMDWuHunJiLingData);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"WuHunJiLingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDWuHunJiLingData WuHunJiLingData
		{
			get { return _WuHunJiLingData; }
			set { _WuHunJiLingData = value; WuHunJiLingDataHasVal = true; }
		}
		public bool WuHunJiLingDataSpecified { get { return WuHunJiLingData != null && WuHunJiLingDataHasVal; } }
	}
}
