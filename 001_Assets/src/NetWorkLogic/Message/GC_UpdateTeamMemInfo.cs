/*
 * Describes a partial update of one team member as a protobuf-net contract of twenty-one fields.
 * Every scalar and sub-message member follows one pattern: the property setter stores the value
 * and raises an internal flag that the read-only Specified property exposes, so only assigned
 * members are encoded and a reader can test each flag to apply just those. AvatarColorInfo is the
 * one repeated member and has no flag; its presence shows only in its element count. Field numbers
 * run from 1 to 21 in declaration order.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// What changed of a team member (GC_UpdateTeamMemInfoHandler copies each field that is set onto his TeamMemberUnit);
	// OnJoinSend is set when it is sent as he joins, so that no tip is shown for his team ship state.
	// No file of the tree gives its message id: it takes the next id above CG_RequestTeamPlatformData_Ask's (2243).
	[global::Message(2244)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UpdateTeamMemInfo
	{
		/// <summary>
		/// With the list already built and every flag false, a fresh instance encodes only what is
		/// assigned afterwards.
		/// </summary>
		public GC_UpdateTeamMemInfo()
		{
		}

		/// <summary>
		/// UserGuid picks the member the rest applies to. It is optional like the others, so a
		/// sender must assign it for the update to name anyone.
		/// </summary>
		public long _UserGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"UserGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long UserGuid
		{
			get { return _UserGuid; }
			set
			{
				_UserGuid = value;
				UserGuidHasVal = true;
			}
		}
		public bool UserGuidSpecified
		{
			get { return UserGuidHasVal; }
		}
		/// <summary>
		/// Like every flag here, it is set by the setter and never cleared, so reusing an instance
		/// for a second update resends every member set for the first.
		/// </summary>
		internal bool UserGuidHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get { return LevelHasVal; }
		}
		internal bool LevelHasVal;
		public int _Realm;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Realm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Realm
		{
			get { return _Realm; }
			set
			{
				_Realm = value;
				RealmHasVal = true;
			}
		}
		public bool RealmSpecified
		{
			get { return RealmHasVal; }
		}
		internal bool RealmHasVal;
		public int _SceneClassId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SceneClassId
		{
			get { return _SceneClassId; }
			set
			{
				_SceneClassId = value;
				SceneClassIdHasVal = true;
			}
		}
		public bool SceneClassIdSpecified
		{
			get { return SceneClassIdHasVal; }
		}
		internal bool SceneClassIdHasVal;
		public int _SceneInstId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SceneInstId
		{
			get { return _SceneInstId; }
			set
			{
				_SceneInstId = value;
				SceneInstIdHasVal = true;
			}
		}
		public bool SceneInstIdSpecified
		{
			get { return SceneInstIdHasVal; }
		}
		internal bool SceneInstIdHasVal;
		/// <summary>
		/// For bool members the flag is what separates "set to false" from "not sent". Assigning
		/// false still marks the member, so a reader checking InTeamShipSpecified sees an explicit
		/// false rather than no change.
		/// </summary>
		public bool _InTeamShip;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"InTeamShip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool InTeamShip
		{
			get { return _InTeamShip; }
			set
			{
				_InTeamShip = value;
				InTeamShipHasVal = true;
			}
		}
		public bool InTeamShipSpecified
		{
			get { return InTeamShipHasVal; }
		}
		internal bool InTeamShipHasVal;
		public bool _OnLine;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"OnLine", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool OnLine
		{
			get { return _OnLine; }
			set
			{
				_OnLine = value;
				OnLineHasVal = true;
			}
		}
		public bool OnLineSpecified
		{
			get { return OnLineHasVal; }
		}
		internal bool OnLineHasVal;
		public int _ModelId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ModelId
		{
			get { return _ModelId; }
			set
			{
				_ModelId = value;
				ModelIdHasVal = true;
			}
		}
		public bool ModelIdSpecified
		{
			get { return ModelIdHasVal; }
		}
		internal bool ModelIdHasVal;
		public int _WeaponId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"WeaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WeaponId
		{
			get { return _WeaponId; }
			set
			{
				_WeaponId = value;
				WeaponIdHasVal = true;
			}
		}
		public bool WeaponIdSpecified
		{
			get { return WeaponIdHasVal; }
		}
		internal bool WeaponIdHasVal;
		/// <summary>
		/// HP values are 64-bit varints. A non-negative value up to 127 takes one byte, and each
		/// further 7 bits adds one, so 1,000,000 encodes in three bytes, while any negative value
		/// takes ten.
		/// </summary>
		public long _CurHp;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"CurHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurHp
		{
			get { return _CurHp; }
			set
			{
				_CurHp = value;
				CurHpHasVal = true;
			}
		}
		public bool CurHpSpecified
		{
			get { return CurHpHasVal; }
		}
		internal bool CurHpHasVal;
		public long _MaxHp;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"MaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long MaxHp
		{
			get { return _MaxHp; }
			set
			{
				_MaxHp = value;
				MaxHpHasVal = true;
			}
		}
		public bool MaxHpSpecified
		{
			get { return MaxHpHasVal; }
		}
		internal bool MaxHpHasVal;
		/// <summary>
		/// This bool and the AvatarColorInfo list are set independently; nothing in this class ties
		/// one to the other.
		/// </summary>
		public bool _AvatarColorChange;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"AvatarColorChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool AvatarColorChange
		{
			get { return _AvatarColorChange; }
			set
			{
				_AvatarColorChange = value;
				AvatarColorChangeHasVal = true;
			}
		}
		public bool AvatarColorChangeSpecified
		{
			get { return AvatarColorChangeHasVal; }
		}
		internal bool AvatarColorChangeHasVal;
		/// <summary>
		/// The list is created non-null and has no Specified flag, so an empty list writes nothing.
		/// protobuf-net adds decoded items to the existing list, so decoding into an instance that
		/// already holds items appends to them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, Name=@"AvatarColorInfo", TypeName = "Shark.AvatarColorInfo")]
		public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();
		public int _StarCount;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"StarCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StarCount
		{
			get { return _StarCount; }
			set
			{
				_StarCount = value;
				StarCountHasVal = true;
			}
		}
		public bool StarCountSpecified
		{
			get { return StarCountHasVal; }
		}
		internal bool StarCountHasVal;
		public int _WingId;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"WingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WingId
		{
			get { return _WingId; }
			set
			{
				_WingId = value;
				WingIdHasVal = true;
			}
		}
		public bool WingIdSpecified
		{
			get { return WingIdHasVal; }
		}
		internal bool WingIdHasVal;
		/// <summary>
		/// Sub-message members follow the same setter pattern. Assigning null still raises the
		/// flag, so the flag records that an assignment happened, not that an object is present.
		/// </summary>
		public SMDKneadFaceFinalData _KneadFaceFinalData;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"KneadFaceFinalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDKneadFaceFinalData KneadFaceFinalData
		{
			get { return _KneadFaceFinalData; }
			set
			{
				_KneadFaceFinalData = value;
				KneadFaceFinalDataHasVal = true;
			}
		}
		public bool KneadFaceFinalDataSpecified
		{
			get { return KneadFaceFinalDataHasVal; }
		}
		internal bool KneadFaceFinalDataHasVal;
		public int _HairId;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"HairId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HairId
		{
			get { return _HairId; }
			set
			{
				_HairId = value;
				HairIdHasVal = true;
			}
		}
		public bool HairIdSpecified
		{
			get { return HairIdHasVal; }
		}
		internal bool HairIdHasVal;
		public int _MenPai;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"MenPai", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MenPai
		{
			get { return _MenPai; }
			set
			{
				_MenPai = value;
				MenPaiHasVal = true;
			}
		}
		public bool MenPaiSpecified
		{
			get { return MenPaiHasVal; }
		}
		internal bool MenPaiHasVal;
		public int _Sex;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sex
		{
			get { return _Sex; }
			set
			{
				_Sex = value;
				SexHasVal = true;
			}
		}
		public bool SexSpecified
		{
			get { return SexHasVal; }
		}
		internal bool SexHasVal;
		/// <summary>
		/// QQData is assigned like any other member; whether it is sent depends only on its flag.
		/// </summary>
		public SMDQQGameData _QQData;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"QQData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDQQGameData QQData
		{
			get { return _QQData; }
			set
			{
				_QQData = value;
				QQDataHasVal = true;
			}
		}
		public bool QQDataSpecified
		{
			get { return QQDataHasVal; }
		}
		internal bool QQDataHasVal;
		/// <summary>
		/// OnJoinSend holds the highest number, 21. A new member must take a number above it, and
		/// the existing numbers must stay as they are for older readers to keep decoding.
		/// </summary>
		public bool _OnJoinSend;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"OnJoinSend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool OnJoinSend
		{
			get { return _OnJoinSend; }
			set
			{
				_OnJoinSend = value;
				OnJoinSendHasVal = true;
			}
		}
		public bool OnJoinSendSpecified
		{
			get { return OnJoinSendHasVal; }
		}
		internal bool OnJoinSendHasVal;
	}
}
