/*
 * Defines protobuf-net message contracts, each a class whose members pair a public backing field,
 * a numbered property carrying the ProtoMember attribute, and a private presence flag. Assigning
 * through a property stores the value and records that the member now holds data; for strings and
 * nested messages, assigning null clears that record instead. Each XxxSpecified getter reports the
 * record, following protobuf-net's Specified naming convention, which the serializer consults when
 * deciding whether to write a member. LG_JoinBattle and LG_SoloMatchStart embed SMDFullUserData,
 * and LG_SoloMatchStart also embeds the LadderGuildData contract declared here. No class checks
 * ranges or relations between its members; they only carry values.
 */
namespace Shark
{
	using global::ProtoBuf;
	using global::ILRuntime.CLR.Method;
	using global::System;
	using global::System.Collections.Generic;
	using global::ILRuntime.Runtime.Enviorment;
	using global::ILRuntime.Runtime.Intepreter;
	using global::ILRuntime.CLR.TypeSystem;
	using Common;

	//以下类型定义由工具生成

	/// <summary>Message LG_ApplyMultiMatch_Ret</summary>
	[Message(873)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_ApplyMultiMatch_Ret {
		/// <summary>
		/// Presence flag for Charguid. It starts false, so a newly constructed message reports
		/// every member unspecified until that member's property setter runs. Writing the public
		/// field _Charguid directly leaves this flag untouched, so code that fills a message must
		/// assign through the property for the member to count as present.
		/// </summary>
		private   bool     CharguidHasVal;
		public    long     _Charguid;
		/// <summary>
		/// Field 1 with the varint wire type gives the tag byte (1 &lt;&lt; 3) | 0 = 0x08 ahead of
		/// the value. With TwosComplement, a negative long is written as a ten-byte varint, while a
		/// value such as 300 takes two bytes, 0xAC 0x02. The field numbers are the wire contract,
		/// so renumbering a member breaks decoding by any peer built from the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Charguid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     Charguid {
			get { return _Charguid; }
			set {
					// Any assignment marks the member present, 0 included. For example, Charguid =
					// 0 still makes CharguidSpecified true. Once a value-type member's flag is
					// set, no code here clears it again.
					_Charguid = value;
					CharguidHasVal = true; 
			}
		}
			/// <summary>
			/// The result depends only on whether the setter has run, not on the current value, so
			/// an assigned zero still counts as present.
			/// </summary>
			public bool CharguidSpecified { get { var val = Charguid; return CharguidHasVal; } }
		
		private   bool     ResultHasVal;
		public    int      _Result;
		/// <summary>
		/// Field 2, varint wire type, so the tag byte is (2 &lt;&lt; 3) | 0 = 0x10. The int codes
		/// carried in Result are not interpreted anywhere in these classes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      Result {
			get { return _Result; }
			set {
					_Result = value;
					ResultHasVal = true; 
			}
		}
			public bool ResultSpecified { get { var val = this.Result; return ResultHasVal; } }
		
		private   bool     SceneClassIdHasVal;
		public    int      _SceneClassId;
		/// <summary>
		/// SceneClassId, SceneInstId and CopySceneId appear together in several messages here, but
		/// not always at the same numbers. They are 3, 4 and 5 in this reply and in both battle
		/// replies, while GLG_SoloMatchReady places CopySceneId at 9.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneClassId {
			get { return _SceneClassId; }
			set {
					_SceneClassId = value;
					SceneClassIdHasVal = true; 
			}
		}
			public bool SceneClassIdSpecified { get { var val = SceneClassId; return SceneClassIdHasVal; } }
		
		private   bool     SceneInstIdHasVal;
		public    int      _SceneInstId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"SceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneInstId {
			get { return _SceneInstId; }
			set {
					_SceneInstId = value;
					SceneInstIdHasVal = true; 
			}
		}
			public bool SceneInstIdSpecified { get { var val = SceneInstId; return SceneInstIdHasVal; } }
		
		private   bool     CopySceneIdHasVal;
		public    int      _CopySceneId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"CopySceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CopySceneId {
			get { return _CopySceneId; }
			set {
					_CopySceneId = value;
					CopySceneIdHasVal = true; 
			}
		}
			public bool CopySceneIdSpecified { get { var val = CopySceneId; return CopySceneIdHasVal; } }
		
		private   bool     ServerIpHasVal;
		public    string   _ServerIp;
		/// <summary>
		/// Strings use the length-delimited wire type, so field 6 begins with the tag byte (6
		/// &lt;&lt; 3) | 2 = 0x32, followed by the UTF-8 byte length and then the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   ServerIp {
			get { return _ServerIp; }
			set {
					_ServerIp = value;
					// Null is the only value that clears presence. Any non-null string, however
					// short, marks the member present, because the setter checks only for null.
					if (value==null) ServerIpHasVal = false;
					else ServerIpHasVal = true; 
			}
		}
			/// <summary>
			/// Both the current reference and the flag must hold for this to return true. For
			/// instance, setting ServerIp = "a" and then assigning _ServerIp = null directly leaves
			/// the flag true, but the null check still makes ServerIpSpecified false.
			/// </summary>
			public bool ServerIpSpecified { get { return ServerIp != null && ServerIpHasVal; } }
		
		private   bool     portHasVal;
		public    int      _port;
		/// <summary>
		/// The lower-case name port is used both for the property and for the contract Name. It is
		/// field 7 here but field 8 in GL_CreateBattle_Ret and GL_JoinBattle_Ret, so the same name
		/// does not imply the same wire number across messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      port {
			get { return _port; }
			set {
					_port = value;
					portHasVal = true; 
			}
		}
			public bool portSpecified { get { var val = port; return portHasVal; } }
		
		private   bool     WorldIdHasVal;
		public    int      _WorldId;
		/// <summary>
		/// WorldId is field 8, the highest number in this message. A new member needs an unused
		/// number, 9 or above here, so that peers built on the current contract can still skip it
		/// as an unknown field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"WorldId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      WorldId {
			get { return _WorldId; }
			set {
					_WorldId = value;
					WorldIdHasVal = true; 
			}
		}
			public bool WorldIdSpecified { get { var val = WorldId; return WorldIdHasVal; } }
		
	}

	/// <summary>Message LG_CreateBattle</summary>
	[Message(874)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_CreateBattle {
		/// <summary>
		/// LG_CreateBattle carries only two members, a required Charguid and an optional RoomId.
		/// GL_CreateBattle_Ret opens with the same pair at the same field numbers.
		/// </summary>
		private   bool     CharguidHasVal;
		public    long     _Charguid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Charguid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     Charguid {
			get { return _Charguid; }
			set {
					_Charguid = value;
					CharguidHasVal = true; 
			}
		}
			public bool CharguidSpecified { get { var val = Charguid; return CharguidHasVal; } }
		
		private   bool     RoomIdHasVal;
		public    int      _RoomId;
		/// <summary>
		/// RoomId is optional here, while LG_JoinBattle declares RoomId as required at the same
		/// field number. When RoomId is unset, RoomIdSpecified reads false and the getter returns
		/// the int default 0, so presence must be tested through the Specified getter rather than
		/// by comparing against 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      RoomId {
			get { return _RoomId; }
			set {
					_RoomId = value;
					RoomIdHasVal = true; 
			}
		}
			public bool RoomIdSpecified { get { var val = RoomId; return RoomIdHasVal; } }
		
	}

	/// <summary>Message GL_CreateBattle_Ret</summary>
	[Message(875)]
	[global::ProtoBuf.ProtoContract()]
	public class GL_CreateBattle_Ret {
		/// <summary>
		/// Only Charguid is required in this reply. Its members match GL_JoinBattle_Ret one for one
		/// in name, type and number, fields 1 through 8, so the two replies share one wire layout.
		/// </summary>
		private   bool     CharguidHasVal;
		public    long     _Charguid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Charguid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     Charguid {
			get { return _Charguid; }
			set {
					_Charguid = value;
					CharguidHasVal = true; 
			}
		}
			public bool CharguidSpecified { get { var val = Charguid; return CharguidHasVal; } }
		
		private   bool     RoomIdHasVal;
		public    int      _RoomId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      RoomId {
			get { return _RoomId; }
			set {
					_RoomId = value;
					RoomIdHasVal = true; 
			}
		}
			public bool RoomIdSpecified { get { var val = RoomId; return RoomIdHasVal; } }
		
		private   bool     SceneClassIdHasVal;
		public    int      _SceneClassId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneClassId {
			get { return _SceneClassId; }
			set {
					_SceneClassId = value;
					SceneClassIdHasVal = true; 
			}
		}
			/// <summary>
			/// Like every value-type Specified getter in this file, this returns the flag alone. A
			/// reply whose SceneClassId was never assigned therefore reads unspecified, even though
			/// the getter would report 0.
			/// </summary>
			public bool SceneClassIdSpecified { get { var val = SceneClassId; return SceneClassIdHasVal; } }
		
		private   bool     SceneInstIdHasVal;
		public    int      _SceneInstId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"SceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneInstId {
			get { return _SceneInstId; }
			set {
					_SceneInstId = value;
					SceneInstIdHasVal = true; 
			}
		}
			public bool SceneInstIdSpecified { get { var val = SceneInstId; return SceneInstIdHasVal; } }
		
		private   bool     CopySceneIdHasVal;
		public    int      _CopySceneId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"CopySceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CopySceneId {
			get { return _CopySceneId; }
			set {
					_CopySceneId = value;
					CopySceneIdHasVal = true; 
			}
		}
			public bool CopySceneIdSpecified { get { var val = CopySceneId; return CopySceneIdHasVal; } }
		
		private   bool     InternalServerIpHasVal;
		public    string   _InternalServerIp;
		/// <summary>
		/// InternalServerIp at field 6 and ExternalServerIp at field 7 each have their own flag, so
		/// a reply may carry either address, both or neither.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"InternalServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   InternalServerIp {
			get { return _InternalServerIp; }
			set {
					_InternalServerIp = value;
					// Assigning null after a real address turns InternalServerIpSpecified back to
					// false. The setter thus both sets and clears presence, unlike the value-type
					// setters.
					if (value==null) InternalServerIpHasVal = false;
					else InternalServerIpHasVal = true; 
			}
		}
			public bool InternalServerIpSpecified { get { return InternalServerIp != null && InternalServerIpHasVal; } }
		
		private   bool     ExternalServerIpHasVal;
		public    string   _ExternalServerIp;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ExternalServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   ExternalServerIp {
			get { return _ExternalServerIp; }
			set {
					_ExternalServerIp = value;
					if (value==null) ExternalServerIpHasVal = false;
					else ExternalServerIpHasVal = true; 
			}
		}
			public bool ExternalServerIpSpecified { get { return ExternalServerIp != null && ExternalServerIpHasVal; } }
		
		private   bool     portHasVal;
		public    int      _port;
		/// <summary>
		/// port is field 8 here, one place later than in LG_ApplyMultiMatch_Ret, because this reply
		/// carries two address strings at 6 and 7 where that message has one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      port {
			get { return _port; }
			set {
					_port = value;
					portHasVal = true; 
			}
		}
			public bool portSpecified { get { var val = port; return portHasVal; } }
		
	}

	/// <summary>Message LG_JoinBattle</summary>
	[Message(876)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_JoinBattle {
		/// <summary>
		/// The first five members of LG_JoinBattle are required value types. The four that follow,
		/// Session, Fulldata, InternalServerIp and ServerName, are optional references whose
		/// presence follows the null checks in their setters.
		/// </summary>
		private   bool     CharguidHasVal;
		public    long     _Charguid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Charguid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     Charguid {
			get { return _Charguid; }
			set {
					_Charguid = value;
					CharguidHasVal = true; 
			}
		}
			public bool CharguidSpecified { get { var val = Charguid; return CharguidHasVal; } }
		
		private   bool     RoomIdHasVal;
		public    int      _RoomId;
		/// <summary>
		/// RoomId is required in this request but optional in LG_CreateBattle and in both battle
		/// replies.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      RoomId {
			get { return _RoomId; }
			set {
					_RoomId = value;
					RoomIdHasVal = true; 
			}
		}
			public bool RoomIdSpecified { get { var val = RoomId; return RoomIdHasVal; } }
		
		private   bool     SceneClassIdHasVal;
		public    int      _SceneClassId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneClassId {
			get { return _SceneClassId; }
			set {
					_SceneClassId = value;
					SceneClassIdHasVal = true; 
			}
		}
			public bool SceneClassIdSpecified { get { var val = SceneClassId; return SceneClassIdHasVal; } }
		
		private   bool     SceneInstIdHasVal;
		public    int      _SceneInstId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"SceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneInstId {
			get { return _SceneInstId; }
			set {
					_SceneInstId = value;
					SceneInstIdHasVal = true; 
			}
		}
			public bool SceneInstIdSpecified { get { var val = SceneInstId; return SceneInstIdHasVal; } }
		
		private   bool     CopySceneIdHasVal;
		public    int      _CopySceneId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"CopySceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CopySceneId {
			get { return _CopySceneId; }
			set {
					_CopySceneId = value;
					CopySceneIdHasVal = true; 
			}
		}
			public bool CopySceneIdSpecified { get { var val = CopySceneId; return CopySceneIdHasVal; } }
		
		private   bool     SessionHasVal;
		public    string   _Session;
		/// <summary>
		/// Session is an optional string at field 6. Its tag byte is (6 &lt;&lt; 3) | 2 = 0x32, the
		/// same byte that ServerIp uses in LG_ApplyMultiMatch_Ret, since only the field number and
		/// wire type enter the tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Session", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   Session {
			get { return _Session; }
			set {
					_Session = value;
					if (value==null) SessionHasVal = false;
					else SessionHasVal = true; 
			}
		}
			public bool SessionSpecified { get { return Session != null && SessionHasVal; } }
		
		private   bool     FulldataHasVal;
		/// <summary>
		/// Fulldata holds a nested SMDFullUserData message. protobuf-net writes a nested message as
		/// a length-delimited field, so field 7 begins with the tag byte (7 &lt;&lt; 3) | 2 = 0x3A.
		/// The reference is stored as given, so later changes to that object show through this
		/// message.
		/// </summary>
		public    SMDFullUserData _Fulldata;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Fulldata", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    SMDFullUserData Fulldata {
			get { return _Fulldata; }
			set {
					_Fulldata = value;
					// Assigning null drops presence, so FulldataSpecified reads false and the
					// nested message is left out under the Specified convention.
					if (value==null) FulldataHasVal = false;
					else FulldataHasVal = true; 
			}
		}
			public bool FulldataSpecified { get { return Fulldata != null && FulldataHasVal; } }
		
		private   bool     InternalServerIpHasVal;
		public    string   _InternalServerIp;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"InternalServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   InternalServerIp {
			get { return _InternalServerIp; }
			set {
					_InternalServerIp = value;
					if (value==null) InternalServerIpHasVal = false;
					else InternalServerIpHasVal = true; 
			}
		}
			public bool InternalServerIpSpecified { get { return InternalServerIp != null && InternalServerIpHasVal; } }
		
		private   bool     ServerNameHasVal;
		public    string   _ServerName;
		/// <summary>
		/// ServerName is the highest-numbered member of this request, field 9. Its tag byte is (9
		/// &lt;&lt; 3) | 2 = 0x4A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"ServerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   ServerName {
			get { return _ServerName; }
			set {
					_ServerName = value;
					if (value==null) ServerNameHasVal = false;
					else ServerNameHasVal = true; 
			}
		}
			public bool ServerNameSpecified { get { return ServerName != null && ServerNameHasVal; } }
		
	}

	/// <summary>Message GL_JoinBattle_Ret</summary>
	[Message(877)]
	[global::ProtoBuf.ProtoContract()]
	public class GL_JoinBattle_Ret {
		/// <summary>
		/// GL_JoinBattle_Ret repeats GL_CreateBattle_Ret member for member. Only the Message id
		/// differs, 877 against 875, so the id is what tells the two replies apart.
		/// </summary>
		private   bool     CharguidHasVal;
		public    long     _Charguid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Charguid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     Charguid {
			get { return _Charguid; }
			set {
					_Charguid = value;
					CharguidHasVal = true; 
			}
		}
			public bool CharguidSpecified { get { var val = Charguid; return CharguidHasVal; } }
		
		private   bool     RoomIdHasVal;
		public    int      _RoomId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      RoomId {
			get { return _RoomId; }
			set {
					_RoomId = value;
					RoomIdHasVal = true; 
			}
		}
			public bool RoomIdSpecified { get { var val = RoomId; return RoomIdHasVal; } }
		
		private   bool     SceneClassIdHasVal;
		public    int      _SceneClassId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneClassId {
			get { return _SceneClassId; }
			set {
					_SceneClassId = value;
					SceneClassIdHasVal = true; 
			}
		}
			public bool SceneClassIdSpecified { get { var val = SceneClassId; return SceneClassIdHasVal; } }
		
		private   bool     SceneInstIdHasVal;
		public    int      _SceneInstId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"SceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneInstId {
			get { return _SceneInstId; }
			set {
					_SceneInstId = value;
					SceneInstIdHasVal = true; 
			}
		}
			public bool SceneInstIdSpecified { get { var val = SceneInstId; return SceneInstIdHasVal; } }
		
		private   bool     CopySceneIdHasVal;
		public    int      _CopySceneId;
		/// <summary>
		/// Like the members around it, CopySceneId is optional in this reply even though
		/// LG_JoinBattle requires it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"CopySceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CopySceneId {
			get { return _CopySceneId; }
			set {
					_CopySceneId = value;
					CopySceneIdHasVal = true; 
			}
		}
			public bool CopySceneIdSpecified { get { var val = CopySceneId; return CopySceneIdHasVal; } }
		
		private   bool     InternalServerIpHasVal;
		public    string   _InternalServerIp;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"InternalServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   InternalServerIp {
			get { return _InternalServerIp; }
			set {
					_InternalServerIp = value;
					if (value==null) InternalServerIpHasVal = false;
					else InternalServerIpHasVal = true; 
			}
		}
			public bool InternalServerIpSpecified { get { return InternalServerIp != null && InternalServerIpHasVal; } }
		
		private   bool     ExternalServerIpHasVal;
		public    string   _ExternalServerIp;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ExternalServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   ExternalServerIp {
			get { return _ExternalServerIp; }
			set {
					_ExternalServerIp = value;
					if (value==null) ExternalServerIpHasVal = false;
					else ExternalServerIpHasVal = true; 
			}
		}
			public bool ExternalServerIpSpecified { get { return ExternalServerIp != null && ExternalServerIpHasVal; } }
		
		private   bool     portHasVal;
		public    int      _port;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      port {
			get { return _port; }
			set {
					_port = value;
					portHasVal = true; 
			}
		}
			public bool portSpecified { get { var val = port; return portHasVal; } }
		
	}

	/// <summary>Message LG_SoloMatchStart</summary>
	[Message(878)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_SoloMatchStart {
		/// <summary>
		/// LG_SoloMatchStart describes two participants. Each gets an address string, but only the
		/// host gets an id, HostCharguid; the guest's data arrives instead as a nested
		/// SMDFullUserData in GuestData.
		/// </summary>
		private   bool     HostIpHasVal;
		public    string   _HostIp;
		/// <summary>
		/// HostIp and GuestIp are required strings in the contract, yet a message built without
		/// assigning them still reports HostIpSpecified and GuestIpSpecified false. The presence
		/// flags do not follow IsRequired.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"HostIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostIp {
			get { return _HostIp; }
			set {
					_HostIp = value;
					if (value==null) HostIpHasVal = false;
					else HostIpHasVal = true; 
			}
		}
			public bool HostIpSpecified { get { return HostIp != null && HostIpHasVal; } }
		
		private   bool     GuestIpHasVal;
		public    string   _GuestIp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"GuestIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuestIp {
			get { return _GuestIp; }
			set {
					_GuestIp = value;
					if (value==null) GuestIpHasVal = false;
					else GuestIpHasVal = true; 
			}
		}
			public bool GuestIpSpecified { get { return GuestIp != null && GuestIpHasVal; } }
		
		private   bool     HostCharguidHasVal;
		public    long     _HostCharguid;
		/// <summary>
		/// HostCharguid is a required long at field 3. Its tag byte is (3 &lt;&lt; 3) | 0 = 0x18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"HostCharguid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     HostCharguid {
			get { return _HostCharguid; }
			set {
					_HostCharguid = value;
					HostCharguidHasVal = true; 
			}
		}
			public bool HostCharguidSpecified { get { var val = HostCharguid; return HostCharguidHasVal; } }
		
		private   bool     GuestDataHasVal;
		public    SMDFullUserData _GuestData;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"GuestData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    SMDFullUserData GuestData {
			get { return _GuestData; }
			set {
					_GuestData = value;
					if (value==null) GuestDataHasVal = false;
					else GuestDataHasVal = true; 
			}
		}
			public bool GuestDataSpecified { get { return GuestData != null && GuestDataHasVal; } }
		
		private   bool     HostSessionHasVal;
		public    string   _HostSession;
		/// <summary>
		/// HostSession and GuestSession are independent optional strings, so either side's session
		/// can be present without the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"HostSession", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostSession {
			get { return _HostSession; }
			set {
					_HostSession = value;
					if (value==null) HostSessionHasVal = false;
					else HostSessionHasVal = true; 
			}
		}
			public bool HostSessionSpecified { get { return HostSession != null && HostSessionHasVal; } }
		
		private   bool     GuestSessionHasVal;
		public    string   _GuestSession;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"GuestSession", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuestSession {
			get { return _GuestSession; }
			set {
					_GuestSession = value;
					if (value==null) GuestSessionHasVal = false;
					else GuestSessionHasVal = true; 
			}
		}
			public bool GuestSessionSpecified { get { return GuestSession != null && GuestSessionHasVal; } }
		
		private   bool     HostPortHasVal;
		public    int      _HostPort;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"HostPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      HostPort {
			get { return _HostPort; }
			set {
					_HostPort = value;
					HostPortHasVal = true; 
			}
		}
			public bool HostPortSpecified { get { var val = HostPort; return HostPortHasVal; } }
		
		private   bool     guestPortHasVal;
		public    int      _guestPort;
		/// <summary>
		/// The guest port is spelled guestPort in both the property and its contract Name, while
		/// GLG_SoloMatchReady spells it GuestPort. Code that matches members by name must use each
		/// spelling as it stands.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"guestPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      guestPort {
			get { return _guestPort; }
			set {
					_guestPort = value;
					guestPortHasVal = true; 
			}
		}
			public bool guestPortSpecified { get { var val = guestPort; return guestPortHasVal; } }
		
		/// <summary>
		/// The flag is spelled HostInternaIPHasVal while the property is HostInternalIp; they are
		/// paired by the setter and HostInternalIpSpecified, not by spelling.
		/// </summary>
		private   bool     HostInternaIPHasVal;
		public    string   _HostInternalIp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"HostInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostInternalIp {
			get { return _HostInternalIp; }
			set {
					_HostInternalIp = value;
					if (value==null) HostInternaIPHasVal = false;
					else HostInternaIPHasVal = true; 
			}
		}
			public bool HostInternalIpSpecified { get { return HostInternalIp != null && HostInternaIPHasVal; } }
		
		private   bool     GuestInternaIPHasVal;
		public    string   _GuestInternalIp;
		/// <summary>
		/// GuestInternalIp at field 10 is required even though fields 4 through 8 are optional.
		/// Requiredness is set per member and does not depend on field order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"GuestInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuestInternalIp {
			get { return _GuestInternalIp; }
			set {
					_GuestInternalIp = value;
					if (value==null) GuestInternaIPHasVal = false;
					else GuestInternaIPHasVal = true; 
			}
		}
			public bool GuestInternalIpSpecified { get { return GuestInternalIp != null && GuestInternaIPHasVal; } }
		
		private   bool     GuestServerNameHasVal;
		public    string   _GuestServerName;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"GuestServerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuestServerName {
			get { return _GuestServerName; }
			set {
					_GuestServerName = value;
					if (value==null) GuestServerNameHasVal = false;
					else GuestServerNameHasVal = true; 
			}
		}
			public bool GuestServerNameSpecified { get { return GuestServerName != null && GuestServerNameHasVal; } }
		
		private   bool     GuildDataHasVal;
		public    LadderGuildData _GuildData;
		/// <summary>
		/// GuildData nests a LadderGuildData, which is itself a contract in this namespace with
		/// Message id 879. Field 12 is length-delimited, so its tag byte is (12 &lt;&lt; 3) | 2 =
		/// 98, or 0x62.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"GuildData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    LadderGuildData GuildData {
			get { return _GuildData; }
			set {
					_GuildData = value;
					if (value==null) GuildDataHasVal = false;
					else GuildDataHasVal = true; 
			}
		}
			public bool GuildDataSpecified { get { return GuildData != null && GuildDataHasVal; } }
		
	}

	/// <summary>Message LadderGuildData</summary>
	[Message(879)]
	[global::ProtoBuf.ProtoContract()]
	public class LadderGuildData {
		/// <summary>
		/// Both members of LadderGuildData are optional. A default instance reports both as
		/// unspecified, so under the Specified convention it carries no fields when nested.
		/// </summary>
		private   bool     GuildNameHasVal;
		public    string   _GuildName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"GuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuildName {
			get { return _GuildName; }
			set {
					_GuildName = value;
					if (value==null) GuildNameHasVal = false;
					else GuildNameHasVal = true; 
			}
		}
			public bool GuildNameSpecified { get { return GuildName != null && GuildNameHasVal; } }
		
		private   bool     LaddermGuildPositionHasVal;
		public    int      _LaddermGuildPosition;
		/// <summary>
		/// LaddermGuildPosition is a plain int. Any value marks it present, including a negative
		/// one, and a negative value takes ten bytes under TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"LaddermGuildPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      LaddermGuildPosition {
			get { return _LaddermGuildPosition; }
			set {
					_LaddermGuildPosition = value;
					LaddermGuildPositionHasVal = true; 
			}
		}
			public bool LaddermGuildPositionSpecified { get { var val = LaddermGuildPosition; return LaddermGuildPositionHasVal; } }
		
	}

	/// <summary>Message GLG_SoloMatchReady</summary>
	[Message(880)]
	[global::ProtoBuf.ProtoContract()]
	public class GLG_SoloMatchReady {
		/// <summary>
		/// GLG_SoloMatchReady carries both participants' addresses, ids and ports. Unlike
		/// LG_SoloMatchStart, it identifies the guest by a long as well, and both HostGuid and
		/// GuestGuid are optional here.
		/// </summary>
		private   bool     HostIpHasVal;
		public    string   _HostIp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"HostIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostIp {
			get { return _HostIp; }
			set {
					_HostIp = value;
					if (value==null) HostIpHasVal = false;
					else HostIpHasVal = true; 
			}
		}
			public bool HostIpSpecified { get { return HostIp != null && HostIpHasVal; } }
		
		private   bool     GuestInternaIPHasVal;
		public    string   _GuestInternalIp;
		/// <summary>
		/// GuestInternalIp is field 2 here but field 10 in LG_SoloMatchStart, so values cannot be
		/// copied between the two messages by field number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"GuestInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuestInternalIp {
			get { return _GuestInternalIp; }
			set {
					_GuestInternalIp = value;
					if (value==null) GuestInternaIPHasVal = false;
					else GuestInternaIPHasVal = true; 
			}
		}
			public bool GuestInternalIpSpecified { get { return GuestInternalIp != null && GuestInternaIPHasVal; } }
		
		private   bool     SceneClassIdHasVal;
		public    int      _SceneClassId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneClassId {
			get { return _SceneClassId; }
			set {
					_SceneClassId = value;
					SceneClassIdHasVal = true; 
			}
		}
			public bool SceneClassIdSpecified { get { var val = SceneClassId; return SceneClassIdHasVal; } }
		
		private   bool     SceneInstIdHasVal;
		public    int      _SceneInstId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"SceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      SceneInstId {
			get { return _SceneInstId; }
			set {
					_SceneInstId = value;
					SceneInstIdHasVal = true; 
			}
		}
			public bool SceneInstIdSpecified { get { var val = SceneInstId; return SceneInstIdHasVal; } }
		
		private   bool     HostGuidHasVal;
		public    long     _HostGuid;
		/// <summary>
		/// HostGuid and GuestGuid are optional longs at fields 5 and 6. Their tag bytes are 0x28
		/// and 0x30, from (5 &lt;&lt; 3) | 0 and (6 &lt;&lt; 3) | 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"HostGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     HostGuid {
			get { return _HostGuid; }
			set {
					_HostGuid = value;
					HostGuidHasVal = true; 
			}
		}
			public bool HostGuidSpecified { get { var val = HostGuid; return HostGuidHasVal; } }
		
		private   bool     GuestGuidHasVal;
		public    long     _GuestGuid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"GuestGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     GuestGuid {
			get { return _GuestGuid; }
			set {
					_GuestGuid = value;
					GuestGuidHasVal = true; 
			}
		}
			public bool GuestGuidSpecified { get { var val = GuestGuid; return GuestGuidHasVal; } }
		
		private   bool     HostPortHasVal;
		public    int      _HostPort;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"HostPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      HostPort {
			get { return _HostPort; }
			set {
					_HostPort = value;
					HostPortHasVal = true; 
			}
		}
			public bool HostPortSpecified { get { var val = HostPort; return HostPortHasVal; } }
		
		private   bool     GuestPortHasVal;
		public    int      _GuestPort;
		/// <summary>
		/// GuestPort is field 8, capitalised here and in its contract Name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"GuestPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      GuestPort {
			get { return _GuestPort; }
			set {
					_GuestPort = value;
					GuestPortHasVal = true; 
			}
		}
			public bool GuestPortSpecified { get { var val = GuestPort; return GuestPortHasVal; } }
		
		private   bool     CopySceneIdHasVal;
		public    int      _CopySceneId;
		/// <summary>
		/// CopySceneId at field 9 is required, although the fields numbered just before it are
		/// optional. Its tag byte is (9 &lt;&lt; 3) | 0 = 0x48.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"CopySceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CopySceneId {
			get { return _CopySceneId; }
			set {
					_CopySceneId = value;
					CopySceneIdHasVal = true; 
			}
		}
			public bool CopySceneIdSpecified { get { var val = CopySceneId; return CopySceneIdHasVal; } }
		
		private   bool     HostInternaIPHasVal;
		public    string   _HostInternalIp;
		/// <summary>
		/// HostInternalIp is field 10 here, while LG_SoloMatchStart uses 9 and GLG_SoloMatchEnd
		/// uses 1 for the same member name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"HostInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostInternalIp {
			get { return _HostInternalIp; }
			set {
					_HostInternalIp = value;
					if (value==null) HostInternaIPHasVal = false;
					else HostInternaIPHasVal = true; 
			}
		}
			public bool HostInternalIpSpecified { get { return HostInternalIp != null && HostInternaIPHasVal; } }
		
	}

	/// <summary>Message GLG_SoloMatchEnd</summary>
	[Message(881)]
	[global::ProtoBuf.ProtoContract()]
	public class GLG_SoloMatchEnd {
		/// <summary>
		/// All seven members of GLG_SoloMatchEnd are required. Every setter must run before
		/// serializing for every Specified getter to report true.
		/// </summary>
		private   bool     HostInternaIPHasVal;
		public    string   _HostInternalIp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"HostInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostInternalIp {
			get { return _HostInternalIp; }
			set {
					_HostInternalIp = value;
					if (value==null) HostInternaIPHasVal = false;
					else HostInternaIPHasVal = true; 
			}
		}
			public bool HostInternalIpSpecified { get { return HostInternalIp != null && HostInternaIPHasVal; } }
		
		private   bool     HostGuidHasVal;
		public    long     _HostGuid;
		/// <summary>
		/// HostGuid is field 2 with the varint wire type, so its tag byte is 0x10. The same name is
		/// optional at field 5 in GLG_SoloMatchReady.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"HostGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     HostGuid {
			get { return _HostGuid; }
			set {
					_HostGuid = value;
					HostGuidHasVal = true; 
			}
		}
			public bool HostGuidSpecified { get { var val = HostGuid; return HostGuidHasVal; } }
		
		private   bool     GuestInternaIPHasVal;
		public    string   _GuestInternalIp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"GuestInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   GuestInternalIp {
			get { return _GuestInternalIp; }
			set {
					_GuestInternalIp = value;
					if (value==null) GuestInternaIPHasVal = false;
					else GuestInternaIPHasVal = true; 
			}
		}
			public bool GuestInternalIpSpecified { get { return GuestInternalIp != null && GuestInternaIPHasVal; } }
		
		private   bool     GuestGuidHasVal;
		public    long     _GuestGuid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"GuestGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     GuestGuid {
			get { return _GuestGuid; }
			set {
					_GuestGuid = value;
					GuestGuidHasVal = true; 
			}
		}
			public bool GuestGuidSpecified { get { var val = GuestGuid; return GuestGuidHasVal; } }
		
		private   bool     ResultHasVal;
		public    int      _Result;
		/// <summary>
		/// Result, CurSeason and EndState are plain ints whose values are not interpreted in these
		/// classes. Any value, 0 included, marks each as present.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      Result {
			get { return _Result; }
			set {
					_Result = value;
					ResultHasVal = true; 
			}
		}
			public bool ResultSpecified { get { var val = this.Result; return ResultHasVal; } }
		
		private   bool     CurSeasonHasVal;
		public    int      _CurSeason;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"CurSeason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CurSeason {
			get { return _CurSeason; }
			set {
					_CurSeason = value;
					CurSeasonHasVal = true; 
			}
		}
			public bool CurSeasonSpecified { get { var val = CurSeason; return CurSeasonHasVal; } }
		
		private   bool     EndStateHasVal;
		public    int      _EndState;
		/// <summary>
		/// EndState is field 7, the highest number here. It has no counterpart in
		/// GLG_SoloBotMatchEnd.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"EndState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      EndState {
			get { return _EndState; }
			set {
					_EndState = value;
					EndStateHasVal = true; 
			}
		}
			public bool EndStateSpecified { get { var val = EndState; return EndStateHasVal; } }
		
	}

	/// <summary>Message GLG_SoloBotMatchEnd</summary>
	[Message(882)]
	[global::ProtoBuf.ProtoContract()]
	public class GLG_SoloBotMatchEnd {
		/// <summary>
		/// GLG_SoloBotMatchEnd keeps GLG_SoloMatchEnd's host members at the same numbers, 1 and 2.
		/// It drops the guest members and EndState, and moves Result and CurSeason to fields 3 and
		/// 4.
		/// </summary>
		private   bool     HostInternaIPHasVal;
		public    string   _HostInternalIp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"HostInternalIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public    string   HostInternalIp {
			get { return _HostInternalIp; }
			set {
					_HostInternalIp = value;
					if (value==null) HostInternaIPHasVal = false;
					else HostInternaIPHasVal = true; 
			}
		}
			public bool HostInternalIpSpecified { get { return HostInternalIp != null && HostInternaIPHasVal; } }
		
		private   bool     HostGuidHasVal;
		public    long     _HostGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"HostGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    long     HostGuid {
			get { return _HostGuid; }
			set {
					_HostGuid = value;
					HostGuidHasVal = true; 
			}
		}
			public bool HostGuidSpecified { get { var val = HostGuid; return HostGuidHasVal; } }
		
		private   bool     ResultHasVal;
		public    int      _Result;
		/// <summary>
		/// Result moves from field 5 to field 3 between the two end messages, so bytes written for
		/// one cannot be decoded as the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      Result {
			get { return _Result; }
			set {
					_Result = value;
					ResultHasVal = true; 
			}
		}
			public bool ResultSpecified { get { var val = this.Result; return ResultHasVal; } }
		
		private   bool     CurSeasonHasVal;
		public    int      _CurSeason;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"CurSeason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public    int      CurSeason {
			get { return _CurSeason; }
			set {
					_CurSeason = value;
					CurSeasonHasVal = true; 
			}
		}
			/// <summary>
			/// CurSeasonSpecified reports the flag alone. A season of 0 that was assigned therefore
			/// counts as present, while one never assigned does not.
			/// </summary>
			public bool CurSeasonSpecified { get { var val = CurSeason; return CurSeasonHasVal; } }
		
	}

}
