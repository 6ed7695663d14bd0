/*
 * Declares a run of protobuf-net message contracts, each class marked with its own ushort
 * MessageAttribute value, numbered 192 through 208 in declaration order. Every scalar field uses
 * the same pattern: a public underscore backing field, a private HasVal flag, a ProtoMember
 * property whose setter writes both, and a read-only Specified getter that reports the flag.
 * protobuf-net reads and writes through the attributed properties, so after decoding, the flags
 * are raised for the fields that arrived. Code that assigns the underscore fields directly leaves
 * the flags down. UrlData is a contract of its own and also the element type of the link lists in
 * four other messages, while ChatShowEquip and SMDQQGameData appear only as nested optional
 * members.
 */
using System ;
using System.Collections.Generic ;
using ProtoBuf;
using ILRuntime.Runtime.Enviorment;


namespace Shark
{
	/// <summary>
	/// Two required varint fields. With Type = 3 and Guid = 7, the body encodes as the bytes 08 03
	/// 10 07, where 0x08 is the key for tag 1 and 0x10 the key for tag 2, each with wire type 0.
	/// </summary>
	[global::MessageAttribute( (ushort)192 )]
	[ProtoBuf.ProtoContract()]
	public class CG_ChatClickUrl_Ask
	{
			/// <summary>
			/// Raised by the Type setter and never lowered by any code shown. Once Type has been
			/// assigned, TypeSpecified stays true even if the value is later set back to 0.
			/// </summary>
			private bool TypeHasVal; 
			/// <summary>
			/// Public, so callers can bypass the property. On a fresh instance, _Type = 5 leaves
			/// TypeSpecified false, and the field is only marked once it is set through Type.
			/// </summary>
			public int _Type; 

			private bool GuidHasVal; 
			public ulong _Guid; 

			/// <summary>
			/// Tag 1 is the wire identity that the peer must share. The property may be renamed
			/// freely, but changing the number breaks decoding on the other side. IsRequired = true
			/// asks protobuf-net to write the value even when it equals the default 0.
			/// </summary>
			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int Type
			{ 
				get { return _Type;  }
				set
				{
					_Type = value;
					TypeHasVal = true;
				}
			}



			/// <summary>
			/// protobuf-net looks for a member named after the property plus Specified. This getter
			/// returns only the flag, so a new instance reports false, while one given Type = 0
			/// reports true even though the value is unchanged.
			/// </summary>
			public bool TypeSpecified {
			   get {

				
				  int oo = this.Type;

					return TypeHasVal;
			   }
			}


			/// <summary>
			/// An unsigned varint on tag 2. Any ulong fits, with ulong.MaxValue taking ten bytes
			/// after the key.
			/// </summary>
			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public ulong Guid
			{ 
				get { return _Guid;  }
				set
				{
					_Guid = value;
					GuidHasVal = true;
				}
			}



			public bool GuidSpecified {
			   get {

				
				  ulong oo = this.Guid;

					return GuidHasVal;
			   }
			}


			/// <summary>
			/// Leaves both flags false and both fields at 0, so neither Specified getter reports
			/// true until a setter runs.
			/// </summary>
			public CG_ChatClickUrl_Ask()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Repeats the request's Type and Guid on the same tags 1 and 2 with the same types, and adds
	/// an optional nested ChatShowEquip on tag 3.
	/// </summary>
	[global::MessageAttribute( (ushort)193 )]
	[ProtoBuf.ProtoContract()]
	public class GC_ChatClickUrl_Ret
	{
			private bool TypeHasVal; 
			public int _Type; 

			private bool GuidHasVal; 
			public ulong _Guid; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int Type
			{ 
				get { return _Type;  }
				set
				{
					_Type = value;
					TypeHasVal = true;
				}
			}



			public bool TypeSpecified {
			   get {

				
				  int oo = this.Type;

					return TypeHasVal;
			   }
			}


			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public ulong Guid
			{ 
				get { return _Guid;  }
				set
				{
					_Guid = value;
					GuidHasVal = true;
				}
			}



			public bool GuidSpecified {
			   get {

				
				  ulong oo = this.Guid;

					return GuidHasVal;
			   }
			}

			/// <summary>
			/// For this nested message the flag alone is not enough, because EquipSpecified also
			/// requires a non-null reference.
			/// </summary>
			private bool EquipHasVal; 
			public  ChatShowEquip _Equip; 

			[ProtoBuf.ProtoMember(3, IsRequired = false)]
			public ChatShowEquip Equip
			{ 
				get { return _Equip;  }
				set
				{
					_Equip = value;
					EquipHasVal = true;
				}
			}



			public bool EquipSpecified {
			   get {

				
					// Assigning Equip = null raises EquipHasVal, yet this still returns false
					// because of the null test.
					return ((this.Equip != null) && EquipHasVal);
			   }
			}


			public GC_ChatClickUrl_Ret()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Guid here is a signed long, not the ulong of the click-url pair. A negative value such as -1
	/// takes ten bytes as a varint, because protobuf-net encodes long as two's complement rather
	/// than zigzag by default.
	/// </summary>
	[global::MessageAttribute( (ushort)194 )]
	[ProtoBuf.ProtoContract()]
	public class CG_ChatUserInfo_Ask
	{
			private bool GuidHasVal; 
			public long _Guid; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public long Guid
			{ 
				get { return _Guid;  }
				set
				{
					_Guid = value;
					GuidHasVal = true;
				}
			}



			public bool GuidSpecified {
			   get {

				
				  long oo = this.Guid;

					return GuidHasVal;
			   }
			}


			private bool MemberRequestHasVal; 
			public bool _MemberRequest; 

			/// <summary>
			/// Optional bool on tag 2, encoded as varint 0 or 1. MemberRequestSpecified
			/// distinguishes an explicit false from a value that was never assigned.
			/// </summary>
			[ProtoBuf.ProtoMember(2, IsRequired = false)]
			public bool MemberRequest
			{ 
				get { return _MemberRequest;  }
				set
				{
					_MemberRequest = value;
					MemberRequestHasVal = true;
				}
			}



			public bool MemberRequestSpecified {
			   get {

				
				  bool oo = this.MemberRequest;

					return MemberRequestHasVal;
			   }
			}


			public CG_ChatUserInfo_Ask()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Declaration order does not follow the tags: UrlData on tag 3 sits between Message on tag 1
	/// and MsgType on tag 2. The wire uses only the numbers, so moving members around does not
	/// change the encoding, but renumbering does.
	/// </summary>
	[global::MessageAttribute( (ushort)195 )]
	[ProtoBuf.ProtoContract()]
	public class CG_ChatSendMsg
	{
			private bool MessageHasVal; 
			public string _Message; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public string Message
			{ 
				get { return _Message;  }
				set
				{
					_Message = value;
					MessageHasVal = true;
				}
			}



			public bool MessageSpecified {
			   get {

				
					// Requires both the flag and a non-null string, so Message = null reports
					// false even though the setter ran.
					return ((this.Message != null) && MessageHasVal);
			   }
			}


			/// <summary>
			/// List members have no HasVal flag. They start as an empty list so callers can Add
			/// without a null check, and as a repeated field an empty list adds no bytes to the
			/// body.
			/// </summary>
			[ProtoBuf.ProtoMember(3, TypeName = "Shark.UrlData")]
			public System.Collections.Generic.List<UrlData> UrlData = new System.Collections.Generic.List<UrlData>();

			private bool MsgTypeHasVal; 
			public int _MsgType; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int MsgType
			{ 
				get { return _MsgType;  }
				set
				{
					_MsgType = value;
					MsgTypeHasVal = true;
				}
			}



			public bool MsgTypeSpecified {
			   get {

				
				  int oo = this.MsgType;

					return MsgTypeHasVal;
			   }
			}


			private bool TargetIdHasVal; 
			public long _TargetId; 

			/// <summary>
			/// Required signed long, so a negative TargetId costs ten bytes just like the long Guid
			/// of CG_ChatUserInfo_Ask.
			/// </summary>
			[ProtoBuf.ProtoMember(4, IsRequired = true)]
			public long TargetId
			{ 
				get { return _TargetId;  }
				set
				{
					_TargetId = value;
					TargetIdHasVal = true;
				}
			}



			public bool TargetIdSpecified {
			   get {

				
				  long oo = this.TargetId;

					return TargetIdHasVal;
			   }
			}


			private bool EmotionIdHasVal; 
			public int _EmotionId; 

			/// <summary>
			/// Optional tag 5. EmotionIdSpecified is what separates an explicit 0 from no emotion
			/// field at all.
			/// </summary>
			[ProtoBuf.ProtoMember(5, IsRequired = false)]
			public int EmotionId
			{ 
				get { return _EmotionId;  }
				set
				{
					_EmotionId = value;
					EmotionIdHasVal = true;
				}
			}



			public bool EmotionIdSpecified {
			   get {

				
				  int oo = this.EmotionId;

					return EmotionIdHasVal;
			   }
			}


			/// <summary>
			/// All four flags start false and UrlData starts empty, so only assigned properties
			/// report as specified.
			/// </summary>
			public CG_ChatSendMsg()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Carries only a text and its link list. The list sits on tag 2 here but on tag 3 in
	/// CG_ChatSendMsg, since tag numbers are scoped to each contract.
	/// </summary>
	[global::MessageAttribute( (ushort)196 )]
	[ProtoBuf.ProtoContract()]
	public class CG_QuickShoutFormTeam
	{
			private bool MessageHasVal; 
			public string _Message; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public string Message
			{ 
				get { return _Message;  }
				set
				{
					_Message = value;
					MessageHasVal = true;
				}
			}



			public bool MessageSpecified {
			   get {

				
					return ((this.Message != null) && MessageHasVal);
			   }
			}


			[ProtoBuf.ProtoMember(2, TypeName = "Shark.UrlData")]
			public System.Collections.Generic.List<UrlData> UrlData = new System.Collections.Generic.List<UrlData>();

			public CG_QuickShoutFormTeam()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// The largest contract here, using tags 1 through 22. Tags 1 to 11 are required, apart from
	/// the repeated list on tag 7, and tags 12 to 22 are optional. Tags up to 15 fit in a one-byte
	/// key; from tag 16 on, a string key such as (16 &lt;&lt; 3) | 2 = 130 becomes the two bytes
	/// 0x82 0x01.
	/// </summary>
	[global::MessageAttribute( (ushort)197 )]
	[ProtoBuf.ProtoContract()]
	public class GC_ChatGetMsg
	{
			private bool MessageHasVal; 
			public string _Message; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public string Message
			{ 
				get { return _Message;  }
				set
				{
					_Message = value;
					MessageHasVal = true;
				}
			}



			public bool MessageSpecified {
			   get {

				
					return ((this.Message != null) && MessageHasVal);
			   }
			}


			/// <summary>
			/// The link list here is named url and uses tag 7, placed between the members with tags
			/// 1 and 2 in declaration order.
			/// </summary>
			[ProtoBuf.ProtoMember(7, TypeName = "Shark.UrlData")]
			public System.Collections.Generic.List<UrlData> url = new System.Collections.Generic.List<UrlData>();

			private bool MsgTypeHasVal; 
			public int _MsgType; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int MsgType
			{ 
				get { return _MsgType;  }
				set
				{
					_MsgType = value;
					MsgTypeHasVal = true;
				}
			}



			public bool MsgTypeSpecified {
			   get {

				
				  int oo = this.MsgType;

					return MsgTypeHasVal;
			   }
			}


			private bool SenderIdHasVal; 
			public long _SenderId; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public long SenderId
			{ 
				get { return _SenderId;  }
				set
				{
					_SenderId = value;
					SenderIdHasVal = true;
				}
			}



			public bool SenderIdSpecified {
			   get {

				
				  long oo = this.SenderId;

					return SenderIdHasVal;
			   }
			}


			private bool SenderNameHasVal; 
			public string _SenderName; 

			[ProtoBuf.ProtoMember(4, IsRequired = true)]
			public string SenderName
			{ 
				get { return _SenderName;  }
				set
				{
					_SenderName = value;
					SenderNameHasVal = true;
				}
			}



			public bool SenderNameSpecified {
			   get {

				
					return ((this.SenderName != null) && SenderNameHasVal);
			   }
			}


			private bool MenPaiHasVal; 
			public int _MenPai; 

			[ProtoBuf.ProtoMember(5, IsRequired = true)]
			public int MenPai
			{ 
				get { return _MenPai;  }
				set
				{
					_MenPai = value;
					MenPaiHasVal = true;
				}
			}



			public bool MenPaiSpecified {
			   get {

				
				  int oo = this.MenPai;

					return MenPaiHasVal;
			   }
			}


			private bool LevelHasVal; 
			public int _Level; 

			[ProtoBuf.ProtoMember(6, IsRequired = true)]
			public int Level
			{ 
				get { return _Level;  }
				set
				{
					_Level = value;
					LevelHasVal = true;
				}
			}



			public bool LevelSpecified {
			   get {

				
				  int oo = this.Level;

					return LevelHasVal;
			   }
			}


			private bool ResultHasVal; 
			public int _Result; 

			/// <summary>
			/// Result takes tag 8, the number right after the list on tag 7, and is required like
			/// the fields before it.
			/// </summary>
			[ProtoBuf.ProtoMember(8, IsRequired = true)]
			public int Result
			{ 
				get { return _Result;  }
				set
				{
					_Result = value;
					ResultHasVal = true;
				}
			}



			public bool ResultSpecified {
			   get {

				
				  int oo = this.Result;

					return ResultHasVal;
			   }
			}


			private bool SendTimeHasVal; 
			public long _SendTime; 

			[ProtoBuf.ProtoMember(9, IsRequired = true)]
			public long SendTime
			{ 
				get { return _SendTime;  }
				set
				{
					_SendTime = value;
					SendTimeHasVal = true;
				}
			}



			public bool SendTimeSpecified {
			   get {

				
				  long oo = this.SendTime;

					return SendTimeHasVal;
			   }
			}


			private bool SoundDataGuidHasVal; 
			public ulong _SoundDataGuid; 

			/// <summary>
			/// Same ulong type as the SoundDataGuid of CG_RequestSoundData and GC_SendSoundData, so
			/// a value read here can be copied into those messages unchanged.
			/// </summary>
			[ProtoBuf.ProtoMember(10, IsRequired = true)]
			public ulong SoundDataGuid
			{ 
				get { return _SoundDataGuid;  }
				set
				{
					_SoundDataGuid = value;
					SoundDataGuidHasVal = true;
				}
			}



			public bool SoundDataGuidSpecified {
			   get {

				
				  ulong oo = this.SoundDataGuid;

					return SoundDataGuidHasVal;
			   }
			}


			private bool VipHasVal; 
			public int _Vip; 

			[ProtoBuf.ProtoMember(11, IsRequired = true)]
			public int Vip
			{ 
				get { return _Vip;  }
				set
				{
					_Vip = value;
					VipHasVal = true;
				}
			}



			public bool VipSpecified {
			   get {

				
				  int oo = this.Vip;

					return VipHasVal;
			   }
			}


			private bool SoundDataHasVal; 
			public  byte[] _SoundData; 

			/// <summary>
			/// Optional byte array on tag 12, written length-delimited. SoundDataSpecified is false
			/// both when it is never set and when it is set to null.
			/// </summary>
			[ProtoBuf.ProtoMember(12, IsRequired = false)]
			public byte[] SoundData
			{ 
				get { return _SoundData;  }
				set
				{
					_SoundData = value;
					SoundDataHasVal = true;
				}
			}



			public bool SoundDataSpecified {
			   get {

				
					return ((this.SoundData != null) && SoundDataHasVal);
			   }
			}


			private bool SoundDataLengthHasVal; 
			public float _SoundDataLength; 

			/// <summary>
			/// A float travels as a fixed four-byte field, so a value such as 2.5 always costs the
			/// key plus four bytes, whatever its size.
			/// </summary>
			[ProtoBuf.ProtoMember(13, IsRequired = false)]
			public float SoundDataLength
			{ 
				get { return _SoundDataLength;  }
				set
				{
					_SoundDataLength = value;
					SoundDataLengthHasVal = true;
				}
			}



			public bool SoundDataLengthSpecified {
			   get {

				
				  float oo = this.SoundDataLength;

					return SoundDataLengthHasVal;
			   }
			}


			private bool RecIdHasVal; 
			public long _RecId; 

			[ProtoBuf.ProtoMember(14, IsRequired = false)]
			public long RecId
			{ 
				get { return _RecId;  }
				set
				{
					_RecId = value;
					RecIdHasVal = true;
				}
			}



			public bool RecIdSpecified {
			   get {

				
				  long oo = this.RecId;

					return RecIdHasVal;
			   }
			}


			private bool WorldIdHasVal; 
			public int _WorldId; 

			[ProtoBuf.ProtoMember(15, IsRequired = false)]
			public int WorldId
			{ 
				get { return _WorldId;  }
				set
				{
					_WorldId = value;
					WorldIdHasVal = true;
				}
			}



			public bool WorldIdSpecified {
			   get {

				
				  int oo = this.WorldId;

					return WorldIdHasVal;
			   }
			}


			private bool ServerNameHasVal; 
			public string _ServerName; 

			/// <summary>
			/// First member with a tag above 15, so its key takes two bytes on the wire.
			/// </summary>
			[ProtoBuf.ProtoMember(16, IsRequired = false)]
			public string ServerName
			{ 
				get { return _ServerName;  }
				set
				{
					_ServerName = value;
					ServerNameHasVal = true;
				}
			}



			public bool ServerNameSpecified {
			   get {

				
					return ((this.ServerName != null) && ServerNameHasVal);
			   }
			}


			private bool HeadPeiShiIdHasVal; 
			public int _HeadPeiShiId; 

			[ProtoBuf.ProtoMember(17, IsRequired = false)]
			public int HeadPeiShiId
			{ 
				get { return _HeadPeiShiId;  }
				set
				{
					_HeadPeiShiId = value;
					HeadPeiShiIdHasVal = true;
				}
			}



			public bool HeadPeiShiIdSpecified {
			   get {

				
				  int oo = this.HeadPeiShiId;

					return HeadPeiShiIdHasVal;
			   }
			}


			private bool ChatPeiShiIdHasVal; 
			public int _ChatPeiShiId; 

			[ProtoBuf.ProtoMember(18, IsRequired = false)]
			public int ChatPeiShiId
			{ 
				get { return _ChatPeiShiId;  }
				set
				{
					_ChatPeiShiId = value;
					ChatPeiShiIdHasVal = true;
				}
			}



			public bool ChatPeiShiIdSpecified {
			   get {

				
				  int oo = this.ChatPeiShiId;

					return ChatPeiShiIdHasVal;
			   }
			}


			private bool EmotionIdHasVal; 
			public int _EmotionId; 

			[ProtoBuf.ProtoMember(19, IsRequired = false)]
			public int EmotionId
			{ 
				get { return _EmotionId;  }
				set
				{
					_EmotionId = value;
					EmotionIdHasVal = true;
				}
			}



			public bool EmotionIdSpecified {
			   get {

				
				  int oo = this.EmotionId;

					return EmotionIdHasVal;
			   }
			}


			private bool SexHasVal; 
			public int _Sex; 

			[ProtoBuf.ProtoMember(20, IsRequired = false)]
			public int Sex
			{ 
				get { return _Sex;  }
				set
				{
					_Sex = value;
					SexHasVal = true;
				}
			}



			public bool SexSpecified {
			   get {

				
				  int oo = this.Sex;

					return SexHasVal;
			   }
			}


			private bool YuanShenLevelHasVal; 
			public int _YuanShenLevel; 

			[ProtoBuf.ProtoMember(21, IsRequired = false)]
			public int YuanShenLevel
			{ 
				get { return _YuanShenLevel;  }
				set
				{
					_YuanShenLevel = value;
					YuanShenLevelHasVal = true;
				}
			}



			public bool YuanShenLevelSpecified {
			   get {

				
				  int oo = this.YuanShenLevel;

					return YuanShenLevelHasVal;
			   }
			}


			private bool QQDataHasVal; 
			public  SMDQQGameData _QQData; 

			/// <summary>
			/// Optional nested SMDQQGameData on tag 22. Like other reference members, it reports as
			/// specified only when both the flag is set and the value is non-null.
			/// </summary>
			[ProtoBuf.ProtoMember(22, IsRequired = false)]
			public SMDQQGameData QQData
			{ 
				get { return _QQData;  }
				set
				{
					_QQData = value;
					QQDataHasVal = true;
				}
			}



			public bool QQDataSpecified {
			   get {

				
					return ((this.QQData != null) && QQDataHasVal);
			   }
			}


			/// <summary>
			/// Every flag starts false and url starts empty, so a new instance reports nothing as
			/// specified.
			/// </summary>
			public GC_ChatGetMsg()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Used as the element type of the link lists in CG_ChatSendMsg, CG_QuickShoutFormTeam,
	/// GC_ChatGetMsg and GC_SystemBroadcastMsg, and also numbered 198 on its own. UrlType, StartPos
	/// and ShowStr are required, Params is a repeated string list on tag 4, and Equip is an
	/// optional nested message on tag 5.
	/// </summary>
	[global::MessageAttribute( (ushort)198 )]
	[ProtoBuf.ProtoContract()]
	public class UrlData
	{
			private bool UrlTypeHasVal; 
			public int _UrlType; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int UrlType
			{ 
				get { return _UrlType;  }
				set
				{
					_UrlType = value;
					UrlTypeHasVal = true;
				}
			}



			public bool UrlTypeSpecified {
			   get {

				
				  int oo = this.UrlType;

					return UrlTypeHasVal;
			   }
			}


			private bool StartPosHasVal; 
			public int _StartPos; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int StartPos
			{ 
				get { return _StartPos;  }
				set
				{
					_StartPos = value;
					StartPosHasVal = true;
				}
			}



			public bool StartPosSpecified {
			   get {

				
				  int oo = this.StartPos;

					return StartPosHasVal;
			   }
			}


			private bool ShowStrHasVal; 
			public string _ShowStr; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public string ShowStr
			{ 
				get { return _ShowStr;  }
				set
				{
					_ShowStr = value;
					ShowStrHasVal = true;
				}
			}



			public bool ShowStrSpecified {
			   get {

				
					return ((this.ShowStr != null) && ShowStrHasVal);
			   }
			}


			/// <summary>
			/// Repeated strings with no flag. It starts empty, and each element is written as its
			/// own tag-4 entry in list order.
			/// </summary>
			[ProtoBuf.ProtoMember(4, TypeName = "Shark.string")]
			public System.Collections.Generic.List<string> Params = new System.Collections.Generic.List<string>();


			private bool EquipHasVal; 
			public  ChatShowEquip _Equip; 

			[ProtoBuf.ProtoMember(5, IsRequired = false)]
			public ChatShowEquip Equip
			{ 
				get { return _Equip;  }
				set
				{
					_Equip = value;
					EquipHasVal = true;
				}
			}



			public bool EquipSpecified {
			   get {

				
					// Same null rule as GC_ChatClickUrl_Ret.Equip: both the flag and a non-null
					// reference are needed.
					return ((this.Equip != null) && EquipHasVal);
			   }
			}


			public UrlData()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// All five fields are required. A byte array for Sound and a four-byte float for
	/// SoundDataLength travel together with the text, a channel number and a signed long target.
	/// </summary>
	[global::MessageAttribute( (ushort)199 )]
	[ProtoBuf.ProtoContract()]
	public class CG_ChatSoundMsg_Ask
	{
			private bool MessageHasVal; 
			public string _Message; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public string Message
			{ 
				get { return _Message;  }
				set
				{
					_Message = value;
					MessageHasVal = true;
				}
			}



			public bool MessageSpecified {
			   get {

				
					return ((this.Message != null) && MessageHasVal);
			   }
			}


			private bool SoundHasVal; 
			public  byte[] _Sound; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public byte[] Sound
			{ 
				get { return _Sound;  }
				set
				{
					_Sound = value;
					SoundHasVal = true;
				}
			}



			public bool SoundSpecified {
			   get {

				
					// A required byte array still reports false when it is null, so the null test
					// applies whatever the IsRequired setting.
					return ((this.Sound != null) && SoundHasVal);
			   }
			}


			private bool SoundDataLengthHasVal; 
			public float _SoundDataLength; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public float SoundDataLength
			{ 
				get { return _SoundDataLength;  }
				set
				{
					_SoundDataLength = value;
					SoundDataLengthHasVal = true;
				}
			}



			public bool SoundDataLengthSpecified {
			   get {

				
				  float oo = this.SoundDataLength;

					return SoundDataLengthHasVal;
			   }
			}


			/// <summary>
			/// The member keeps its spelling as Channal, and the backing field, flag and Specified
			/// getter follow it. Renaming it would not change the wire, which uses tag 4.
			/// </summary>
			private bool ChannalHasVal; 
			public int _Channal; 

			[ProtoBuf.ProtoMember(4, IsRequired = true)]
			public int Channal
			{ 
				get { return _Channal;  }
				set
				{
					_Channal = value;
					ChannalHasVal = true;
				}
			}



			public bool ChannalSpecified {
			   get {

				
				  int oo = this.Channal;

					return ChannalHasVal;
			   }
			}


			private bool TargetIdHasVal; 
			public long _TargetId; 

			[ProtoBuf.ProtoMember(5, IsRequired = true)]
			public long TargetId
			{ 
				get { return _TargetId;  }
				set
				{
					_TargetId = value;
					TargetIdHasVal = true;
				}
			}



			public bool TargetIdSpecified {
			   get {

				
				  long oo = this.TargetId;

					return TargetIdHasVal;
			   }
			}


			public CG_ChatSoundMsg_Ask()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// A single required ulong on tag 1, the same type as the SoundDataGuid carried by
	/// GC_ChatGetMsg and GC_SendSoundData.
	/// </summary>
	[global::MessageAttribute( (ushort)200 )]
	[ProtoBuf.ProtoContract()]
	public class CG_RequestSoundData
	{
			private bool SoundDataGuidHasVal; 
			public ulong _SoundDataGuid; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public ulong SoundDataGuid
			{ 
				get { return _SoundDataGuid;  }
				set
				{
					_SoundDataGuid = value;
					SoundDataGuidHasVal = true;
				}
			}



			public bool SoundDataGuidSpecified {
			   get {

				
				  ulong oo = this.SoundDataGuid;

					return SoundDataGuidHasVal;
			   }
			}


			public CG_RequestSoundData()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Pairs the ulong SoundDataGuid on tag 1 with a required byte array on tag 2, so a receiver
	/// can match the bytes to the guid it asked for.
	/// </summary>
	[global::MessageAttribute( (ushort)201 )]
	[ProtoBuf.ProtoContract()]
	public class GC_SendSoundData
	{
			private bool SoundDataGuidHasVal; 
			public ulong _SoundDataGuid; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public ulong SoundDataGuid
			{ 
				get { return _SoundDataGuid;  }
				set
				{
					_SoundDataGuid = value;
					SoundDataGuidHasVal = true;
				}
			}



			public bool SoundDataGuidSpecified {
			   get {

				
				  ulong oo = this.SoundDataGuid;

					return SoundDataGuidHasVal;
			   }
			}

			private bool SoundDataHasVal; 
			public  byte[] _SoundData; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public byte[] SoundData
			{ 
				get { return _SoundData;  }
				set
				{
					_SoundData = value;
					SoundDataHasVal = true;
				}
			}



			public bool SoundDataSpecified {
			   get {

				
					return ((this.SoundData != null) && SoundDataHasVal);
			   }
			}


			public GC_SendSoundData()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Only DicId and SystemType are required. The user fields, DicInfo and the two lists are
	/// optional or repeated, so a minimal body holds just the two varints on tags 1 and 2.
	/// </summary>
	[global::MessageAttribute( (ushort)202 )]
	[ProtoBuf.ProtoContract()]
	public class GC_SystemBroadcastMsg
	{
			private bool DicIdHasVal; 
			public int _DicId; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int DicId
			{ 
				get { return _DicId;  }
				set
				{
					_DicId = value;
					DicIdHasVal = true;
				}
			}



			public bool DicIdSpecified {
			   get {

				
				  int oo = this.DicId;

					return DicIdHasVal;
			   }
			}


			private bool SystemTypeHasVal; 
			public int _SystemType; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int SystemType
			{ 
				get { return _SystemType;  }
				set
				{
					_SystemType = value;
					SystemTypeHasVal = true;
				}
			}



			public bool SystemTypeSpecified {
			   get {

				
				  int oo = this.SystemType;

					return SystemTypeHasVal;
			   }
			}


			private bool UserNameHasVal; 
			public string _UserName; 

			[ProtoBuf.ProtoMember(3, IsRequired = false)]
			public string UserName
			{ 
				get { return _UserName;  }
				set
				{
					_UserName = value;
					UserNameHasVal = true;
				}
			}



			public bool UserNameSpecified {
			   get {

				
					return ((this.UserName != null) && UserNameHasVal);
			   }
			}


			private bool UserGuidHasVal; 
			public long _UserGuid; 

			[ProtoBuf.ProtoMember(4, IsRequired = false)]
			public long UserGuid
			{ 
				get { return _UserGuid;  }
				set
				{
					_UserGuid = value;
					UserGuidHasVal = true;
				}
			}



			public bool UserGuidSpecified {
			   get {

				
				  long oo = this.UserGuid;

					return UserGuidHasVal;
			   }
			}


			/// <summary>
			/// Repeated strings on tag 5, kept separate from url on tag 6. Both start empty and
			/// have no flag.
			/// </summary>
			[ProtoBuf.ProtoMember(5, TypeName = "Shark.string")]
			public System.Collections.Generic.List<string> ParamList = new System.Collections.Generic.List<string>();

			[ProtoBuf.ProtoMember(6, TypeName = "Shark.UrlData")]
			public System.Collections.Generic.List<UrlData> url = new System.Collections.Generic.List<UrlData>();

			private bool DicInfoHasVal; 
			public string _DicInfo; 

			[ProtoBuf.ProtoMember(7, IsRequired = false)]
			public string DicInfo
			{ 
				get { return _DicInfo;  }
				set
				{
					_DicInfo = value;
					DicInfoHasVal = true;
				}
			}



			public bool DicInfoSpecified {
			   get {

				
					return ((this.DicInfo != null) && DicInfoHasVal);
			   }
			}


			/// <summary>
			/// Leaves all four flags false and both lists empty.
			/// </summary>
			public GC_SystemBroadcastMsg()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Has no members, so its body encodes as zero bytes. Its only content is the class itself and
	/// its number 203.
	/// </summary>
	[global::MessageAttribute( (ushort)203 )]
	[ProtoBuf.ProtoContract()]
	public class GC_CleanChat
	{
		public GC_CleanChat()
		{
		}

	}

}



namespace Shark
{
	/// <summary>
	/// Identifies the item by a signed long on tag 1 and sends a required bool on tag 2.
	/// </summary>
	[global::MessageAttribute( (ushort)204 )]
	[ProtoBuf.ProtoContract()]
	public class CG_GodEquipStrengthen_Ask
	{
			private bool ItemGuidIdHasVal; 
			public long _ItemGuidId; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public long ItemGuidId
			{ 
				get { return _ItemGuidId;  }
				set
				{
					_ItemGuidId = value;
					ItemGuidIdHasVal = true;
				}
			}



			public bool ItemGuidIdSpecified {
			   get {

				
				  long oo = this.ItemGuidId;

					return ItemGuidIdHasVal;
			   }
			}


			private bool HaveHopeItemHasVal; 
			public bool _HaveHopeItem; 

			/// <summary>
			/// Required bool, so false is written as 0 rather than left out.
			/// </summary>
			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public bool HaveHopeItem
			{ 
				get { return _HaveHopeItem;  }
				set
				{
					_HaveHopeItem = value;
					HaveHopeItemHasVal = true;
				}
			}



			public bool HaveHopeItemSpecified {
			   get {

				
				  bool oo = this.HaveHopeItem;

					return HaveHopeItemHasVal;
			   }
			}


			public CG_GodEquipStrengthen_Ask()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Six required fields: two ints, the part number, two separate bools and an int result. Each
	/// has its own flag, so a receiver can tell which of them arrived.
	/// </summary>
	[global::MessageAttribute( (ushort)205 )]
	[ProtoBuf.ProtoContract()]
	public class GC_GodEquipStrengthen_Ret
	{
			private bool LevelHasVal; 
			public int _Level; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int Level
			{ 
				get { return _Level;  }
				set
				{
					_Level = value;
					LevelHasVal = true;
				}
			}



			public bool LevelSpecified {
			   get {

				
				  int oo = this.Level;

					return LevelHasVal;
			   }
			}


			private bool CurHopeExpHasVal; 
			public int _CurHopeExp; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int CurHopeExp
			{ 
				get { return _CurHopeExp;  }
				set
				{
					_CurHopeExp = value;
					CurHopeExpHasVal = true;
				}
			}



			public bool CurHopeExpSpecified {
			   get {

				
				  int oo = this.CurHopeExp;

					return CurHopeExpHasVal;
			   }
			}


			private bool EquipPartHasVal; 
			public int _EquipPart; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public int EquipPart
			{ 
				get { return _EquipPart;  }
				set
				{
					_EquipPart = value;
					EquipPartHasVal = true;
				}
			}



			public bool EquipPartSpecified {
			   get {

				
				  int oo = this.EquipPart;

					return EquipPartHasVal;
			   }
			}


			private bool SuccHasVal; 
			public bool _Succ; 

			/// <summary>
			/// Succ and HopeSucc are independent fields on tags 4 and 5, and nothing here ties one
			/// to the other.
			/// </summary>
			[ProtoBuf.ProtoMember(4, IsRequired = true)]
			public bool Succ
			{ 
				get { return _Succ;  }
				set
				{
					_Succ = value;
					SuccHasVal = true;
				}
			}



			public bool SuccSpecified {
			   get {

				
				  bool oo = this.Succ;

					return SuccHasVal;
			   }
			}


			private bool HopeSuccHasVal; 
			public bool _HopeSucc; 

			[ProtoBuf.ProtoMember(5, IsRequired = true)]
			public bool HopeSucc
			{ 
				get { return _HopeSucc;  }
				set
				{
					_HopeSucc = value;
					HopeSuccHasVal = true;
				}
			}



			public bool HopeSuccSpecified {
			   get {

				
				  bool oo = this.HopeSucc;

					return HopeSuccHasVal;
			   }
			}


			private bool StrResultHasVal; 
			public int _StrResult; 

			[ProtoBuf.ProtoMember(6, IsRequired = true)]
			public int StrResult
			{ 
				get { return _StrResult;  }
				set
				{
					_StrResult = value;
					StrResultHasVal = true;
				}
			}



			public bool StrResultSpecified {
			   get {

				
				  int oo = this.StrResult;

					return StrResultHasVal;
			   }
			}


			public GC_GodEquipStrengthen_Ret()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Member names are lower camel case, and the generated names follow them, for example
	/// equipPointSpecified. Tags 1 to 4 are required, and the signed long diamondGuid on tag 5 is
	/// optional.
	/// </summary>
	[global::MessageAttribute( (ushort)206 )]
	[ProtoBuf.ProtoContract()]
	public class CG_DiamondInlay_Ask
	{
			private bool equipPointHasVal; 
			public int _equipPoint; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int equipPoint
			{ 
				get { return _equipPoint;  }
				set
				{
					_equipPoint = value;
					equipPointHasVal = true;
				}
			}



			public bool equipPointSpecified {
			   get {

				
				  int oo = this.equipPoint;

					return equipPointHasVal;
			   }
			}


			private bool slotIndexHasVal; 
			public int _slotIndex; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int slotIndex
			{ 
				get { return _slotIndex;  }
				set
				{
					_slotIndex = value;
					slotIndexHasVal = true;
				}
			}



			public bool slotIndexSpecified {
			   get {

				
				  int oo = this.slotIndex;

					return slotIndexHasVal;
			   }
			}


			private bool diamondIdHasVal; 
			public int _diamondId; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public int diamondId
			{ 
				get { return _diamondId;  }
				set
				{
					_diamondId = value;
					diamondIdHasVal = true;
				}
			}



			public bool diamondIdSpecified {
			   get {

				
				  int oo = this.diamondId;

					return diamondIdHasVal;
			   }
			}


			private bool isReplaceHasVal; 
			public bool _isReplace; 

			[ProtoBuf.ProtoMember(4, IsRequired = true)]
			public bool isReplace
			{ 
				get { return _isReplace;  }
				set
				{
					_isReplace = value;
					isReplaceHasVal = true;
				}
			}



			public bool isReplaceSpecified {
			   get {

				
				  bool oo = this.isReplace;

					return isReplaceHasVal;
			   }
			}


			private bool diamondGuidHasVal; 
			public long _diamondGuid; 

			/// <summary>
			/// The only optional member here. diamondGuidSpecified stays false unless the property
			/// is assigned, even if _diamondGuid holds a value.
			/// </summary>
			[ProtoBuf.ProtoMember(5, IsRequired = false)]
			public long diamondGuid
			{ 
				get { return _diamondGuid;  }
				set
				{
					_diamondGuid = value;
					diamondGuidHasVal = true;
				}
			}



			public bool diamondGuidSpecified {
			   get {

				
				  long oo = this.diamondGuid;

					return diamondGuidHasVal;
			   }
			}


			public CG_DiamondInlay_Ask()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// result takes tag 1, which shifts each shared field up by one compared with the request:
	/// equipPoint is tag 2 here but tag 1 in CG_DiamondInlay_Ask, and diamondId is tag 4 rather
	/// than 3.
	/// </summary>
	[global::MessageAttribute( (ushort)207 )]
	[ProtoBuf.ProtoContract()]
	public class GC_DiamondInlay_Ret
	{
			private bool resultHasVal; 
			public int _result; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int result
			{ 
				get { return _result;  }
				set
				{
					_result = value;
					resultHasVal = true;
				}
			}



			public bool resultSpecified {
			   get {

				
				  int oo = this.result;

					return resultHasVal;
			   }
			}


			private bool equipPointHasVal; 
			public int _equipPoint; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int equipPoint
			{ 
				get { return _equipPoint;  }
				set
				{
					_equipPoint = value;
					equipPointHasVal = true;
				}
			}



			public bool equipPointSpecified {
			   get {

				
				  int oo = this.equipPoint;

					return equipPointHasVal;
			   }
			}


			private bool slotIndexHasVal; 
			public int _slotIndex; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public int slotIndex
			{ 
				get { return _slotIndex;  }
				set
				{
					_slotIndex = value;
					slotIndexHasVal = true;
				}
			}



			public bool slotIndexSpecified {
			   get {

				
				  int oo = this.slotIndex;

					return slotIndexHasVal;
			   }
			}


			private bool diamondIdHasVal; 
			public int _diamondId; 

			[ProtoBuf.ProtoMember(4, IsRequired = true)]
			public int diamondId
			{ 
				get { return _diamondId;  }
				set
				{
					_diamondId = value;
					diamondIdHasVal = true;
				}
			}



			public bool diamondIdSpecified {
			   get {

				
				  int oo = this.diamondId;

					return diamondIdHasVal;
			   }
			}


			public GC_DiamondInlay_Ret()
			{
			}

	}

}



namespace Shark
{
	/// <summary>
	/// Uses the same first three tags and types as CG_DiamondInlay_Ask, equipPoint 1, slotIndex 2
	/// and diamondId 3, without isReplace or diamondGuid.
	/// </summary>
	[global::MessageAttribute( (ushort)208 )]
	[ProtoBuf.ProtoContract()]
	public class CG_DiamondTakeOff_Ask
	{
			private bool equipPointHasVal; 
			public int _equipPoint; 

			[ProtoBuf.ProtoMember(1, IsRequired = true)]
			public int equipPoint
			{ 
				get { return _equipPoint;  }
				set
				{
					_equipPoint = value;
					equipPointHasVal = true;
				}
			}



			public bool equipPointSpecified {
			   get {

				
				  int oo = this.equipPoint;

					return equipPointHasVal;
			   }
			}


			private bool slotIndexHasVal; 
			public int _slotIndex; 

			[ProtoBuf.ProtoMember(2, IsRequired = true)]
			public int slotIndex
			{ 
				get { return _slotIndex;  }
				set
				{
					_slotIndex = value;
					slotIndexHasVal = true;
				}
			}



			public bool slotIndexSpecified {
			   get {

				
				  int oo = this.slotIndex;

					return slotIndexHasVal;
			   }
			}


			private bool diamondIdHasVal; 
			public int _diamondId; 

			[ProtoBuf.ProtoMember(3, IsRequired = true)]
			public int diamondId
			{ 
				get { return _diamondId;  }
				set
				{
					_diamondId = value;
					diamondIdHasVal = true;
				}
			}



			public bool diamondIdSpecified {
			   get {

				
				  int oo = this.diamondId;

					return diamondIdHasVal;
			   }
			}


			/// <summary>
			/// Leaves all three flags false, so each field must be set through its property to
			/// report as specified.
			/// </summary>
			public CG_DiamondTakeOff_Ask()
			{
			}

	}
}
