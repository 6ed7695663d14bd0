/*
 * Declares message classes that the protobuf-net library serializes, each tagged with a
 * MessageAttribute carrying a ushort number from 1145 to 1174. Each scalar member combines a
 * public backing field, a private HasVal flag and a property whose setter stores the value and
 * raises the flag. A read-only Specified property reports that flag, and protobuf-net treats a
 * public bool named after a member plus Specified as the condition for writing that member, so
 * only assigned members go on the wire. Decoding assigns through the same setters, so received
 * fields raise their flags too. Repeated members are lists created empty at construction, and four
 * classes carry no members at all.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// The ushort passed to MessageAttribute identifies this class among the messages, and the cast
	/// limits it to 0 to 65535. The ProtoMember numbers below, not the order of declaration, decide
	/// each member's tag on the wire, so renumbering one breaks compatibility with the peer that
	/// reads it.
	/// </summary>
	[global::MessageAttribute((ushort)1145)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RankViewPlayerInfo
	{
		/// <summary>
		/// Each HasVal flag starts false and only a property setter turns it true. Nothing in this
		/// class resets a flag, so once a member is assigned it stays marked for the life of the
		/// object.
		/// </summary>
		private bool guidHasVal;
		/// <summary>
		/// The backing fields are public, but writing one directly skips the setter and leaves its
		/// flag false. For example, `_guid = 42` makes `guid` read 42, yet `guidSpecified` stays
		/// false and the value is not written.
		/// </summary>
		public long _guid;
		private bool rankIdHasVal;
		public int _rankId;
		private bool wingHasVal;
		public int _wing;
		private bool occupationHasVal;
		public int _occupation;
		private bool horseHasVal;
		public int _horse;
		private bool fightingHasVal;
		public long _fighting;
		private bool starSoulHasVal;
		public int _starSoul;
		private bool onlineStateHasVal;
		public int _onlineState;
		private bool KneadFaceFinalDataHasVal;
		/// <summary>
		/// This member holds a reference, so unlike the numeric members it can be null. Its
		/// Specified check below covers that case.
		/// </summary>
		public SMDKneadFaceFinalData _KneadFaceFinalData;
		private bool ClothModelIDHasVal;
		public int _ClothModelID;
		private bool WeaponModelIDHasVal;
		public int _WeaponModelID;
		private bool HairModelIDHasVal;
		public int _HairModelID;
		private bool SexHasVal;
		public int _Sex;
		private bool WarPetTableIdHasVal;
		public int _WarPetTableId;
		
		/// <summary>
		/// Reading `guid` on a fresh object returns 0, the same as a received 0. `guidSpecified` is
		/// the only way to tell a value that was sent from one that was absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public long guid
		{
			get {return _guid; }
			set { _guid = value; guidHasVal = true; }
		}
		
		/// <summary>
		/// The discard reads the property and has no effect. The result is the flag alone, so
		/// assigning 0 still counts as specified and 0 is then written explicitly.
		/// </summary>
		public bool guidSpecified { get {_ = guid; return guidHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int rankId
		{
			get {return _rankId; }
			set { _rankId = value; rankIdHasVal = true; }
		}
		
		public bool rankIdSpecified { get {_ = rankId; return rankIdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int wing
		{
			get {return _wing; }
			set { _wing = value; wingHasVal = true; }
		}
		
		public bool wingSpecified { get {_ = wing; return wingHasVal; } }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int occupation
		{
			get {return _occupation; }
			set { _occupation = value; occupationHasVal = true; }
		}
		
		public bool occupationSpecified { get {_ = occupation; return occupationHasVal; } }
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int horse
		{
			get {return _horse; }
			set { _horse = value; horseHasVal = true; }
		}
		
		public bool horseSpecified { get {_ = horse; return horseHasVal; } }
		
		/// <summary>
		/// The list is created at construction, so callers can add to it without a null check. An
		/// empty list adds no entries for tag 6 when encoded.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, TypeName="Shark.ChatShowEquip")]
		public List<ChatShowEquip> OtherEquipList = new List<ChatShowEquip>();
		
		/// <summary>
		/// Tag 7 follows the list at tag 6. Tag numbers only need to be unique within the class, so
		/// mixing list and scalar members in one number sequence is valid.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public long fighting
		{
			get {return _fighting; }
			set { _fighting = value; fightingHasVal = true; }
		}
		
		public bool fightingSpecified { get {_ = fighting; return fightingHasVal; } }
		
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int starSoul
		{
			get {return _starSoul; }
			set { _starSoul = value; starSoulHasVal = true; }
		}
		
		public bool starSoulSpecified { get {_ = starSoul; return starSoulHasVal; } }
		
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public int onlineState
		{
			get {return _onlineState; }
			set { _onlineState = value; onlineStateHasVal = true; }
		}
		
		public bool onlineStateSpecified { get {_ = onlineState; return onlineStateHasVal; } }
		
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public SMDKneadFaceFinalData KneadFaceFinalData
		{
			get {return _KneadFaceFinalData; }
			set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
		}
		
		/// <summary>
		/// Unlike the numeric members, this check also requires a non-null value. Assigning null
		/// raises the flag, but the member still reports unspecified and is left out, for example
		/// `KneadFaceFinalData = null` leaves `KneadFaceFinalDataSpecified` false.
		/// </summary>
		public bool KneadFaceFinalDataSpecified { get {return KneadFaceFinalData != null && KneadFaceFinalDataHasVal; } }
		
		/// <summary>
		/// The member name matches its element type's name. In this class, `AvatarColorInfo`
		/// therefore refers to the list field, while the generic argument still names the type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, TypeName="Shark.AvatarColorInfo")]
		public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();
		
		/// <summary>
		/// Tags 12 to 16 are marked IsRequired = true while tags 1 to 10 are not. Code that builds
		/// this message should assign every one of those five properties so that each flag is
		/// raised and the Specified check passes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public int ClothModelID
		{
			get {return _ClothModelID; }
			set { _ClothModelID = value; ClothModelIDHasVal = true; }
		}
		
		public bool ClothModelIDSpecified { get {_ = ClothModelID; return ClothModelIDHasVal; } }
		
		[global::ProtoBuf.ProtoMember(13, IsRequired = true)]
		public int WeaponModelID
		{
			get {return _WeaponModelID; }
			set { _WeaponModelID = value; WeaponModelIDHasVal = true; }
		}
		
		public bool WeaponModelIDSpecified { get {_ = WeaponModelID; return WeaponModelIDHasVal; } }
		
		[global::ProtoBuf.ProtoMember(14, IsRequired = true)]
		public int HairModelID
		{
			get {return _HairModelID; }
			set { _HairModelID = value; HairModelIDHasVal = true; }
		}
		
		public bool HairModelIDSpecified { get {_ = HairModelID; return HairModelIDHasVal; } }
		
		[global::ProtoBuf.ProtoMember(15, IsRequired = true)]
		public int Sex
		{
			get {return _Sex; }
			set { _Sex = value; SexHasVal = true; }
		}
		
		public bool SexSpecified { get {_ = Sex; return SexHasVal; } }
		
		[global::ProtoBuf.ProtoMember(16, IsRequired = true)]
		public int WarPetTableId
		{
			get {return _WarPetTableId; }
			set { _WarPetTableId = value; WarPetTableIdHasVal = true; }
		}
		
		public bool WarPetTableIdSpecified { get {_ = WarPetTableId; return WarPetTableIdHasVal; } }
		
		/// <summary>
		/// This is the third repeated member, at tag 17. Like the other two lists it is never null
		/// after construction, and an empty list adds no entries when encoded.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, TypeName="Shark.SMDMaiDianData")]
		public List<SMDMaiDianData> MaiDianList = new List<SMDMaiDianData>();
	}
	/// <summary>
	/// This is a single-member message. If `state` is never assigned, the encoded body has no
	/// fields, which a reader cannot tell apart from a message whose sender left the member out.
	/// </summary>
	[global::MessageAttribute((ushort)1146)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SetPillarState
	{
		private bool stateHasVal;
		public int _state;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int state
		{
			get {return _state; }
			set { _state = value; stateHasVal = true; }
		}
		
		/// <summary>
		/// The same flag-only rule applies here, so `state = 0` is still written and can be told
		/// apart from no assignment.
		/// </summary>
		public bool stateSpecified { get {_ = state; return stateHasVal; } }
		
	}
	/// <summary>
	/// This class has the same shape and tag layout as the one above. Only the ushort in
	/// MessageAttribute separates the two, so that number alone decides which class a received body
	/// is decoded into.
	/// </summary>
	[global::MessageAttribute((ushort)1147)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SetPanGuFuStateEffect
	{
		private bool stateHasVal;
		public int _state;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int state
		{
			get {return _state; }
			set { _state = value; stateHasVal = true; }
		}
		
		public bool stateSpecified { get {_ = state; return stateHasVal; } }
		
	}
	/// <summary>
	/// Only tag 1 is marked required. The other members are optional and are written only if they
	/// were assigned, which lets one message type carry different subsets of fields for different
	/// values of `Level2PwdType`.
	/// </summary>
	[global::MessageAttribute((ushort)1148)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SetLevel2Pwd_Ask
	{
		private bool Level2PwdTypeHasVal;
		public int _Level2PwdType;
		private bool PwdStrHasVal;
		/// <summary>
		/// All string members follow the reference-type rule: the flag alone is not enough, and a
		/// null value is never reported as specified.
		/// </summary>
		public string _PwdStr;
		private bool QuestionIdHasVal;
		public int _QuestionId;
		private bool AnswerStrHasVal;
		public string _AnswerStr;
		private bool PwdHasVal;
		public string _Pwd;
		private bool OldPwdHasVal;
		public string _OldPwd;
		private bool NewPwd_1HasVal;
		public string _NewPwd_1;
		private bool NewPwd_2HasVal;
		public string _NewPwd_2;
		private bool PwdAnswerHasVal;
		public string _PwdAnswer;
		private bool strParam_1HasVal;
		public string _strParam_1;
		private bool strParam_2HasVal;
		public string _strParam_2;
		private bool strParam_3HasVal;
		public string _strParam_3;
		private bool intParam_1HasVal;
		public int _intParam_1;
		
		/// <summary>
		/// Callers should set this property, not `_Level2PwdType`, so that its flag is raised.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Level2PwdType
		{
			get {return _Level2PwdType; }
			set { _Level2PwdType = value; Level2PwdTypeHasVal = true; }
		}
		
		public bool Level2PwdTypeSpecified { get {_ = Level2PwdType; return Level2PwdTypeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public string PwdStr
		{
			get {return _PwdStr; }
			set { _PwdStr = value; PwdStrHasVal = true; }
		}
		
		/// <summary>
		/// Both conditions must hold. For `PwdStr = ""` the flag is raised and the value is
		/// non-null, so an empty string is written. For `PwdStr = null` the member reports
		/// unspecified and is left out.
		/// </summary>
		public bool PwdStrSpecified { get {return this.PwdStr != null && PwdStrHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int QuestionId
		{
			get {return _QuestionId; }
			set { _QuestionId = value; QuestionIdHasVal = true; }
		}
		
		/// <summary>
		/// This is the only integer besides tag 13 among the optional members, so 0 is sent once
		/// assigned, just like any other number.
		/// </summary>
		public bool QuestionIdSpecified { get {_ = QuestionId; return QuestionIdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public string AnswerStr
		{
			get {return _AnswerStr; }
			set { _AnswerStr = value; AnswerStrHasVal = true; }
		}
		
		public bool AnswerStrSpecified { get {return this.AnswerStr != null && AnswerStrHasVal; } }
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public string Pwd
		{
			get {return _Pwd; }
			set { _Pwd = value; PwdHasVal = true; }
		}
		
		public bool PwdSpecified { get {return this.Pwd != null && PwdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public string OldPwd
		{
			get {return _OldPwd; }
			set { _OldPwd = value; OldPwdHasVal = true; }
		}
		
		public bool OldPwdSpecified { get {return this.OldPwd != null && OldPwdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public string NewPwd_1
		{
			get {return _NewPwd_1; }
			set { _NewPwd_1 = value; NewPwd_1HasVal = true; }
		}
		
		/// <summary>
		/// This member and tag 8 are independent. Each is written or left out on its own Specified
		/// result, so the message can carry one without the other.
		/// </summary>
		public bool NewPwd_1Specified { get {return this.NewPwd_1 != null && NewPwd_1HasVal; } }
		
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public string NewPwd_2
		{
			get {return _NewPwd_2; }
			set { _NewPwd_2 = value; NewPwd_2HasVal = true; }
		}
		
		public bool NewPwd_2Specified { get {return this.NewPwd_2 != null && NewPwd_2HasVal; } }
		
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public string PwdAnswer
		{
			get {return _PwdAnswer; }
			set { _PwdAnswer = value; PwdAnswerHasVal = true; }
		}
		
		public bool PwdAnswerSpecified { get {return this.PwdAnswer != null && PwdAnswerHasVal; } }
		
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public string strParam_1
		{
			get {return _strParam_1; }
			set { _strParam_1 = value; strParam_1HasVal = true; }
		}
		
		public bool strParam_1Specified { get {return this.strParam_1 != null && strParam_1HasVal; } }
		
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public string strParam_2
		{
			get {return _strParam_2; }
			set { _strParam_2 = value; strParam_2HasVal = true; }
		}
		
		public bool strParam_2Specified { get {return this.strParam_2 != null && strParam_2HasVal; } }
		
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public string strParam_3
		{
			get {return _strParam_3; }
			set { _strParam_3 = value; strParam_3HasVal = true; }
		}
		
		/// <summary>
		/// The generic parameter slots at tags 10 to 13 follow the same rules as the named members.
		/// Only strings that are assigned and non-null reach the wire.
		/// </summary>
		public bool strParam_3Specified { get {return this.strParam_3 != null && strParam_3HasVal; } }
		
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public int intParam_1
		{
			get {return _intParam_1; }
			set { _intParam_1 = value; intParam_1HasVal = true; }
		}
		
		/// <summary>
		/// This is an integer parameter, so it uses the flag-only check, unlike the string slots
		/// above it.
		/// </summary>
		public bool intParam_1Specified { get {_ = intParam_1; return intParam_1HasVal; } }
		
	}
	/// <summary>
	/// Both members are optional. A receiver should check `ForceCancelTimeSpecified` and
	/// `ShowPanelSpecified` before relying on a 0 or false that may only be a default.
	/// </summary>
	[global::MessageAttribute((ushort)1149)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Level2Pwd_Ret
	{
		private bool ForceCancelTimeHasVal;
		public long _ForceCancelTime;
		private bool ShowPanelHasVal;
		public bool _ShowPanel;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public long ForceCancelTime
		{
			get {return _ForceCancelTime; }
			set { _ForceCancelTime = value; ForceCancelTimeHasVal = true; }
		}
		
		public bool ForceCancelTimeSpecified { get {_ = ForceCancelTime; return ForceCancelTimeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public bool ShowPanel
		{
			get {return _ShowPanel; }
			set { _ShowPanel = value; ShowPanelHasVal = true; }
		}
		
		/// <summary>
		/// For a bool member, unassigned and false read the same through the property. The flag
		/// separates them: an explicit `ShowPanel = false` is specified and written.
		/// </summary>
		public bool ShowPanelSpecified { get {_ = ShowPanel; return ShowPanelHasVal; } }
		
	}
	/// <summary>
	/// This message has no members, so its encoded body is empty and the MessageAttribute number
	/// alone carries the meaning.
	/// </summary>
	[global::MessageAttribute((ushort)1150)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_OpenLevel2Pwd
	{
	}
	[global::MessageAttribute((ushort)1151)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_Level2PwdShow
	{
		/// <summary>
		/// Here the flags cover only `type` and `param`. The list member at tag 2 has no flag and
		/// is controlled only by how many entries it holds.
		/// </summary>
		private bool typeHasVal;
		public int _type;
		private bool paramHasVal;
		public int _param;
		
		/// <summary>
		/// This list is declared before the tag 1 property, but the wire order follows tag numbers,
		/// not declaration order. Its items are 64-bit values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName="Shark.long")]
		public List<long> itemList = new List<long>();
		
		/// <summary>
		/// Tag 1 is declared after tag 2 in the source. This has no effect on encoding, but anyone
		/// adding members should pick tag numbers by value, not by position.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int type
		{
			get {return _type; }
			set { _type = value; typeHasVal = true; }
		}
		
		public bool typeSpecified { get {_ = type; return typeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int param
		{
			get {return _param; }
			set { _param = value; paramHasVal = true; }
		}
		
		public bool paramSpecified { get {_ = param; return paramHasVal; } }
		
	}
	/// <summary>
	/// All three members are optional integers with independent flags. A receiver should read each
	/// one together with its Specified property.
	/// </summary>
	[global::MessageAttribute((ushort)1152)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Level2PwdShow
	{
		private bool typeHasVal;
		public int _type;
		private bool showHasVal;
		public int _show;
		private bool paramHasVal;
		public int _param;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int type
		{
			get {return _type; }
			set { _type = value; typeHasVal = true; }
		}
		
		public bool typeSpecified { get {_ = type; return typeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int show
		{
			get {return _show; }
			set { _show = value; showHasVal = true; }
		}
		
		public bool showSpecified { get {_ = show; return showHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int param
		{
			get {return _param; }
			set { _param = value; paramHasVal = true; }
		}
		
		public bool paramSpecified { get {_ = param; return paramHasVal; } }
		
	}
	/// <summary>
	/// The request carries one optional 64-bit value. Leaving it unassigned sends an empty body.
	/// </summary>
	[global::MessageAttribute((ushort)1153)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_IsOnLine
	{
		private bool GuidHasVal;
		public long _Guid;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public long Guid
		{
			get {return _Guid; }
			set { _Guid = value; GuidHasVal = true; }
		}
		
		public bool GuidSpecified { get {_ = Guid; return GuidHasVal; } }
		
	}
	/// <summary>
	/// The reply repeats the 64-bit value at tag 2, so a receiver can match a reply to its request
	/// by comparing `Guid` values without tracking order.
	/// </summary>
	[global::MessageAttribute((ushort)1154)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_IsOnLine
	{
		private bool statusHasVal;
		public int _status;
		private bool GuidHasVal;
		public long _Guid;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int status
		{
			get {return _status; }
			set { _status = value; statusHasVal = true; }
		}
		
		public bool statusSpecified { get {_ = status; return statusHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public long Guid
		{
			get {return _Guid; }
			set { _Guid = value; GuidHasVal = true; }
		}
		
		public bool GuidSpecified { get {_ = Guid; return GuidHasVal; } }
		
	}
	/// <summary>
	/// This pairs one optional integer with a list of integers at tag 2. The list is written only
	/// when it holds entries.
	/// </summary>
	[global::MessageAttribute((ushort)1155)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BuyRMBGiftSuccess
	{
		private bool typeHasVal;
		public int _type;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int type
		{
			get {return _type; }
			set { _type = value; typeHasVal = true; }
		}
		
		public bool typeSpecified { get {_ = type; return typeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
		public List<int> TimeLimitBagData = new List<int>();
	}
	/// <summary>
	/// The single member is marked required, so the sender should assign `id` through the property
	/// before encoding.
	/// </summary>
	[global::MessageAttribute((ushort)1156)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BuyTianYuGift_Ask
	{
		private bool idHasVal;
		public int _id;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int id
		{
			get {return _id; }
			set { _id = value; idHasVal = true; }
		}
		
		public bool idSpecified { get {_ = id; return idHasVal; } }
		
	}
	/// <summary>
	/// The reply has the same layout as the request, one required integer at tag 1. The two are
	/// told apart only by their ushort numbers.
	/// </summary>
	[global::MessageAttribute((ushort)1157)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BuyTianYuGift_Ret
	{
		private bool idHasVal;
		public int _id;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int id
		{
			get {return _id; }
			set { _id = value; idHasVal = true; }
		}
		
		public bool idSpecified { get {_ = id; return idHasVal; } }
		
	}
	/// <summary>
	/// Another empty message. Sending it transmits only its MessageAttribute number.
	/// </summary>
	[global::MessageAttribute((ushort)1158)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetVipDailyGift
	{
	}
	/// <summary>
	/// `VipLvl` is required. Assigning 0 still raises the flag, so 0 is a valid value to send.
	/// </summary>
	[global::MessageAttribute((ushort)1159)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetVipEnjoyGift
	{
		private bool VipLvlHasVal;
		public int _VipLvl;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int VipLvl
		{
			get {return _VipLvl; }
			set { _VipLvl = value; VipLvlHasVal = true; }
		}
		
		public bool VipLvlSpecified { get {_ = VipLvl; return VipLvlHasVal; } }
		
	}
	/// <summary>
	/// This reply has no members, so success is conveyed by the message arriving and nothing in the
	/// body.
	/// </summary>
	[global::MessageAttribute((ushort)1160)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GetVipEnjoyGift
	{
	}
	/// <summary>
	/// This class has the same shape as the other single-integer request at 1159. Only the
	/// attribute number routes it differently.
	/// </summary>
	[global::MessageAttribute((ushort)1161)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetFreeVip
	{
		private bool VipLvlHasVal;
		public int _VipLvl;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int VipLvl
		{
			get {return _VipLvl; }
			set { _VipLvl = value; VipLvlHasVal = true; }
		}
		
		public bool VipLvlSpecified { get {_ = VipLvl; return VipLvlHasVal; } }
		
	}
	[global::MessageAttribute((ushort)1162)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BuyVipCard
	{
		private bool VipCardLvlHasVal;
		public int _VipCardLvl;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int VipCardLvl
		{
			get {return _VipCardLvl; }
			set { _VipCardLvl = value; VipCardLvlHasVal = true; }
		}
		
		public bool VipCardLvlSpecified { get {_ = VipCardLvl; return VipCardLvlHasVal; } }
		
	}
	/// <summary>
	/// The required `AskType` at tag 1 is paired with an optional count at tag 2. The count is
	/// written only when assigned, so a sender that never sets `nTimes` sends tag 1 alone.
	/// </summary>
	[global::MessageAttribute((ushort)1163)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BOSSInvest_Ask
	{
		private bool AskTypeHasVal;
		public int _AskType;
		private bool nTimesHasVal;
		public int _nTimes;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int AskType
		{
			get {return _AskType; }
			set { _AskType = value; AskTypeHasVal = true; }
		}
		
		public bool AskTypeSpecified { get {_ = AskType; return AskTypeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int nTimes
		{
			get {return _nTimes; }
			set { _nTimes = value; nTimesHasVal = true; }
		}
		
		public bool nTimesSpecified { get {_ = nTimes; return nTimesHasVal; } }
		
	}
	/// <summary>
	/// This reply has one required integer. The sender must assign `RetType` through its property
	/// for the flag to be raised.
	/// </summary>
	[global::MessageAttribute((ushort)1164)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BOSSInvest_Ret
	{
		private bool RetTypeHasVal;
		public int _RetType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RetType
		{
			get {return _RetType; }
			set { _RetType = value; RetTypeHasVal = true; }
		}
		
		public bool RetTypeSpecified { get {_ = RetType; return RetTypeHasVal; } }
		
	}
	/// <summary>
	/// All four integer members are optional and flagged independently. Members the sender omits
	/// read as 0 and report unspecified.
	/// </summary>
	[global::MessageAttribute((ushort)1165)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AttributeHint
	{
		private bool skillIdHasVal;
		public int _skillId;
		private bool skillCalculateIdHasVal;
		public int _skillCalculateId;
		private bool attrValueHasVal;
		public int _attrValue;
		private bool objIdHasVal;
		public int _objId;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int skillId
		{
			get {return _skillId; }
			set { _skillId = value; skillIdHasVal = true; }
		}
		
		public bool skillIdSpecified { get {_ = skillId; return skillIdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int skillCalculateId
		{
			get {return _skillCalculateId; }
			set { _skillCalculateId = value; skillCalculateIdHasVal = true; }
		}
		
		public bool skillCalculateIdSpecified { get {_ = skillCalculateId; return skillCalculateIdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int attrValue
		{
			get {return _attrValue; }
			set { _attrValue = value; attrValueHasVal = true; }
		}
		
		public bool attrValueSpecified { get {_ = attrValue; return attrValueHasVal; } }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int objId
		{
			get {return _objId; }
			set { _objId = value; objIdHasVal = true; }
		}
		
		public bool objIdSpecified { get {_ = objId; return objIdHasVal; } }
		
	}
	/// <summary>
	/// This request has no payload.
	/// </summary>
	[global::MessageAttribute((ushort)1166)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_PlayJump_Ask
	{
	}
	/// <summary>
	/// One optional integer. If it is left unassigned, the receiver sees an unspecified 0.
	/// </summary>
	[global::MessageAttribute((ushort)1167)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ArtifactMissionAddImpact
	{
		private bool missionIdHasVal;
		public int _missionId;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int missionId
		{
			get {return _missionId; }
			set { _missionId = value; missionIdHasVal = true; }
		}
		
		public bool missionIdSpecified { get {_ = missionId; return missionIdHasVal; } }
		
	}
	/// <summary>
	/// This is the first of four classes, 1168 to 1171, that each start with a required `Index` at
	/// tag 1. Their Specified properties read through `this`, which behaves the same as the
	/// bare-name reads elsewhere in the document.
	/// </summary>
	[global::MessageAttribute((ushort)1168)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_QuickChangeEquip_Ask
	{
		private bool IndexHasVal;
		public int _Index;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get {return _Index; }
			set { _Index = value; IndexHasVal = true; }
		}
		
		public bool IndexSpecified { get {_ = this.Index; return IndexHasVal; } }
		
	}
	[global::MessageAttribute((ushort)1169)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_QuickChangeEquip_Ret
	{
		private bool IndexHasVal;
		public int _Index;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get {return _Index; }
			set { _Index = value; IndexHasVal = true; }
		}
		
		public bool IndexSpecified { get {_ = this.Index; return IndexHasVal; } }
		
	}
	[global::MessageAttribute((ushort)1170)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_UnLockEquipPos_Ask
	{
		private bool IndexHasVal;
		public int _Index;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get {return _Index; }
			set { _Index = value; IndexHasVal = true; }
		}
		
		public bool IndexSpecified { get {_ = this.Index; return IndexHasVal; } }
		
	}
	/// <summary>
	/// In addition to `Index`, this reply carries a required bool. An explicit `IsActive = false`
	/// is specified and written, so false here is a real value and not a missing field.
	/// </summary>
	[global::MessageAttribute((ushort)1171)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UnLockEquipPos_Ret
	{
		private bool IndexHasVal;
		public int _Index;
		private bool IsActiveHasVal;
		public bool _IsActive;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get {return _Index; }
			set { _Index = value; IndexHasVal = true; }
		}
		
		public bool IndexSpecified { get {_ = this.Index; return IndexHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public bool IsActive
		{
			get {return _IsActive; }
			set { _IsActive = value; IsActiveHasVal = true; }
		}
		
		public bool IsActiveSpecified { get {_ = IsActive; return IsActiveHasVal; } }
		
	}
	/// <summary>
	/// Both members are required, so a purchase request should assign `Id` and `Count` through
	/// their properties before encoding.
	/// </summary>
	[global::MessageAttribute((ushort)1172)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BuyZheKouShangDianItem_Ask
	{
		private bool IdHasVal;
		public int _Id;
		private bool CountHasVal;
		public int _Count;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get {return _Id; }
			set { _Id = value; IdHasVal = true; }
		}
		
		public bool IdSpecified { get {_ = Id; return IdHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Count
		{
			get {return _Count; }
			set { _Count = value; CountHasVal = true; }
		}
		
		public bool CountSpecified { get {_ = Count; return CountHasVal; } }
		
	}
	/// <summary>
	/// The single member is a nested message. It is required, but it counts as specified only when
	/// it is non-null and was assigned.
	/// </summary>
	[global::MessageAttribute((ushort)1173)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BuyZheKouShangDianItem_Ret
	{
		private bool UnitHasVal;
		public SMDZheKouShangDianUnit _Unit;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDZheKouShangDianUnit Unit
		{
			get {return _Unit; }
			set { _Unit = value; UnitHasVal = true; }
		}
		
		/// <summary>
		/// If `Unit` is assigned null, the flag is raised but the property still reports false, so
		/// a null nested message is never treated as present.
		/// </summary>
		public bool UnitSpecified { get {return this.Unit != null && UnitHasVal; } }
		
	}
	/// <summary>
	/// This class has five optional integers, each with its own flag. A sender can send any subset,
	/// and a receiver should test each Specified property before treating a 0 as meaningful.
	/// </summary>
	[global::MessageAttribute((ushort)1174)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SMDPuzzleData
	{
		private bool typeHasVal;
		public int _type;
		private bool succeedHasVal;
		public int _succeed;
		private bool indexHasVal;
		public int _index;
		private bool ActTypeHasVal;
		public int _ActType;
		private bool KnifeNumHasVal;
		public int _KnifeNum;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int type
		{
			get {return _type; }
			set { _type = value; typeHasVal = true; }
		}
		
		public bool typeSpecified { get {_ = type; return typeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int succeed
		{
			get {return _succeed; }
			set { _succeed = value; succeedHasVal = true; }
		}
		
		public bool succeedSpecified { get {_ = succeed; return succeedHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int index
		{
			get {return _index; }
			set { _index = value; indexHasVal = true; }
		}
		
		public bool indexSpecified { get {_ = index; return indexHasVal; } }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int ActType
		{
			get {return _ActType; }
			set { _ActType = value; ActTypeHasVal = true; }
		}
		
		public bool ActTypeSpecified { get {_ = ActType; return ActTypeHasVal; } }
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int KnifeNum
		{
			get {return _KnifeNum; }
			set { _KnifeNum = value; KnifeNumHasVal = true; }
		}
		
		public bool KnifeNumSpecified { get {_ = KnifeNum; return KnifeNumHasVal; } }
		
	}
}
