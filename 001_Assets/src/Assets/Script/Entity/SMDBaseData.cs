/*
 * Defines SMDBaseData, a protobuf-net message contract with 76 members on wire tags 1 to 76,
 * holding long, int, float, bool and string values. Every member follows the same pattern. There
 * is a public backing field, and a property carrying the ProtoMember tag whose setter stores the
 * value and raises a private has-value flag. A read-only Specified property then combines that
 * flag with a null check. Flags start false and nothing in the class lowers them, so once a
 * property is assigned it counts as specified for the life of the instance. Only assignment
 * through the property raises a flag; writing an underscore field directly does not.
 */
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// ProtoContract with no implicit-field option means protobuf-net encodes only the members
	/// marked ProtoMember, so the underscore fields and the HasVal flags never travel on the wire.
	/// The number passed to MessageAttribute is not read anywhere in this class.
	/// </summary>
	[global::MessageAttribute(1805)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDBaseData
	{
		/// <summary>
		/// Starts false and is raised only by the CharGuid setter below. No member resets it, so an
		/// instance reused for a second message still reports assignments made for the first one.
		/// </summary>
		private bool CharGuidHasVal = false;
		/// <summary>
		/// This backing field is public. Code that writes _CharGuid directly stores the value
		/// without touching CharGuidHasVal, so CharGuidSpecified stays false even when the stored
		/// value is nonzero.
		/// </summary>
		public long _CharGuid;
		/// <summary>
		/// Tag 1 is the field number on the wire. Changing it, or any tag below, breaks
		/// compatibility with every peer that encodes this message with the existing numbers, while
		/// renaming the property alone does not change the binary encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long CharGuid
		{
			get { return _CharGuid;}
			// The flag is raised on every assignment, including the default. After CharGuid = 0
			// the stored value equals that of a fresh instance, but CharGuidSpecified is now true.
			// When protobuf-net reads a message it assigns fields present in the input through
			// this setter, so they come back flagged, while absent fields keep the flag false.
			set 
			{
				_CharGuid = value;
				CharGuidHasVal = true;
			}
		}
		public bool CharGuidSpecified
		{
			// CharGuid is a long, so the null comparison is always true in C# and the result is
			// just CharGuidHasVal. The same holds for every int, long, float and bool member here;
			// the null test only changes the outcome for the four string members.
			get { return CharGuid != null && CharGuidHasVal; }
		}
		/// <summary>
		/// Account is the first string member, and for strings the flag and the Specified result
		/// can differ.
		/// </summary>
		private bool AccountHasVal = false;
		public string _Account;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string Account
		{
			get { return _Account;}
			set 
			{
				// Assigning null still raises AccountHasVal, because the setter does not inspect
				// the value.
				_Account = value;
				AccountHasVal = true;
			}
		}
		public bool AccountSpecified
		{
			// Trace: after Account = null, AccountHasVal is true but this returns false because of
			// the null check; after Account is set to any non-null string it returns true.
			get { return Account != null && AccountHasVal; }
		}
		/// <summary>
		/// Name follows the string rule of Account: Name = null leaves NameSpecified false even
		/// though NameHasVal has been raised.
		/// </summary>
		private bool NameHasVal = false;
		public string _Name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string Name
		{
			get { return _Name;}
			set 
			{
				_Name = value;
				NameHasVal = true;
			}
		}
		public bool NameSpecified
		{
			get { return Name != null && NameHasVal; }
		}
		/// <summary>
		/// Example of the flag telling an assigned zero from an untouched member: a fresh instance
		/// reads Level as 0 with LevelSpecified false. After Level = 0 the value is still 0 but
		/// LevelSpecified is true, and that flag is the only way to distinguish the two states.
		/// </summary>
		private bool LevelHasVal = false;
		public int _Level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int Level
		{
			get { return _Level;}
			set 
			{
				// The setter performs no range check, so negative levels and any other int are
				// stored as given.
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get { return Level != null && LevelHasVal; }
		}
		/// <summary>
		/// YuanBao is an int while Money and BindMoney below are long. Assigning a long here needs
		/// an explicit cast, which in an unchecked context wraps values above 2147483647 instead of
		/// failing.
		/// </summary>
		private bool YuanBaoHasVal = false;
		public int _YuanBao;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int YuanBao
		{
			get { return _YuanBao;}
			set 
			{
				_YuanBao = value;
				YuanBaoHasVal = true;
			}
		}
		public bool YuanBaoSpecified
		{
			get { return YuanBao != null && YuanBaoHasVal; }
		}
		/// <summary>
		/// Money and BindMoney are separate long members on tags 6 and 7, each with its own flag.
		/// Setting one never marks the other as specified, and the class keeps no sum or relation
		/// between them.
		/// </summary>
		private bool MoneyHasVal = false;
		public long _Money;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public long Money
		{
			get { return _Money;}
			set 
			{
				_Money = value;
				MoneyHasVal = true;
			}
		}
		public bool MoneySpecified
		{
			get { return Money != null && MoneyHasVal; }
		}
		private bool BindMoneyHasVal = false;
		public long _BindMoney;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public long BindMoney
		{
			get { return _BindMoney;}
			set 
			{
				_BindMoney = value;
				BindMoneyHasVal = true;
			}
		}
		public bool BindMoneySpecified
		{
			get { return BindMoney != null && BindMoneyHasVal; }
		}
		/// <summary>
		/// Exp is a long while OffLineExp further down is an int, so copying Exp into OffLineExp
		/// needs a cast and can truncate.
		/// </summary>
		private bool ExpHasVal = false;
		public long _Exp;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public long Exp
		{
			get { return _Exp;}
			set 
			{
				_Exp = value;
				ExpHasVal = true;
			}
		}
		public bool ExpSpecified
		{
			get { return Exp != null && ExpHasVal; }
		}
		/// <summary>
		/// Hp is stored as a long and Ap as an int. Each has an independent flag and setter, with
		/// no bound or relation enforced between them.
		/// </summary>
		private bool HpHasVal = false;
		public long _Hp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public long Hp
		{
			get { return _Hp;}
			set 
			{
				_Hp = value;
				HpHasVal = true;
			}
		}
		public bool HpSpecified
		{
			get { return Hp != null && HpHasVal; }
		}
		private bool ApHasVal = false;
		public int _Ap;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int Ap
		{
			get { return _Ap;}
			set 
			{
				_Ap = value;
				ApHasVal = true;
			}
		}
		public bool ApSpecified
		{
			get { return Ap != null && ApHasVal; }
		}
		/// <summary>
		/// BagSizeYBUnlocked and BagSizeItemUnlocked on tags 11 and 12 are independent ints. No
		/// total or limit is kept across them here, so any consistency between them has to come
		/// from the code that fills this message.
		/// </summary>
		private bool BagSizeYBUnlockedHasVal = false;
		public int _BagSizeYBUnlocked;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public int BagSizeYBUnlocked
		{
			get { return _BagSizeYBUnlocked;}
			set 
			{
				_BagSizeYBUnlocked = value;
				BagSizeYBUnlockedHasVal = true;
			}
		}
		public bool BagSizeYBUnlockedSpecified
		{
			get { return BagSizeYBUnlocked != null && BagSizeYBUnlockedHasVal; }
		}
		private bool BagSizeItemUnlockedHasVal = false;
		public int _BagSizeItemUnlocked;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public int BagSizeItemUnlocked
		{
			get { return _BagSizeItemUnlocked;}
			set 
			{
				_BagSizeItemUnlocked = value;
				BagSizeItemUnlockedHasVal = true;
			}
		}
		public bool BagSizeItemUnlockedSpecified
		{
			get { return BagSizeItemUnlocked != null && BagSizeItemUnlockedHasVal; }
		}
		private bool OffLineExpHasVal = false;
		public int _OffLineExp;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true)]
		public int OffLineExp
		{
			get { return _OffLineExp;}
			set 
			{
				_OffLineExp = value;
				OffLineExpHasVal = true;
			}
		}
		public bool OffLineExpSpecified
		{
			get { return OffLineExp != null && OffLineExpHasVal; }
		}
		/// <summary>
		/// MenPai, SceneClassId and SceneInstId are plain ints, and the setters accept any value,
		/// including 0 and negatives.
		/// </summary>
		private bool MenPaiHasVal = false;
		public int _MenPai;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true)]
		public int MenPai
		{
			get { return _MenPai;}
			set 
			{
				_MenPai = value;
				MenPaiHasVal = true;
			}
		}
		public bool MenPaiSpecified
		{
			get { return MenPai != null && MenPaiHasVal; }
		}
		private bool SceneClassIdHasVal = false;
		public int _SceneClassId;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true)]
		public int SceneClassId
		{
			get { return _SceneClassId;}
			set 
			{
				_SceneClassId = value;
				SceneClassIdHasVal = true;
			}
		}
		public bool SceneClassIdSpecified
		{
			get { return SceneClassId != null && SceneClassIdHasVal; }
		}
		private bool SceneInstIdHasVal = false;
		public int _SceneInstId;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true)]
		public int SceneInstId
		{
			get { return _SceneInstId;}
			set 
			{
				_SceneInstId = value;
				SceneInstIdHasVal = true;
			}
		}
		public bool SceneInstIdSpecified
		{
			get { return SceneInstId != null && SceneInstIdHasVal; }
		}
		/// <summary>
		/// BianShenId and BianShenLeftTime are stored as two unrelated members. Setting BianShenId
		/// does not mark BianShenLeftTime as specified, so a reader checking only one Specified
		/// property can see a half-filled pair.
		/// </summary>
		private bool BianShenIdHasVal = false;
		public int _BianShenId;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true)]
		public int BianShenId
		{
			get { return _BianShenId;}
			set 
			{
				_BianShenId = value;
				BianShenIdHasVal = true;
			}
		}
		public bool BianShenIdSpecified
		{
			get { return BianShenId != null && BianShenIdHasVal; }
		}
		private bool BianShenLeftTimeHasVal = false;
		public int _BianShenLeftTime;
		[global::ProtoBuf.ProtoMember(18, IsRequired = true)]
		public int BianShenLeftTime
		{
			get { return _BianShenLeftTime;}
			set 
			{
				_BianShenLeftTime = value;
				BianShenLeftTimeHasVal = true;
			}
		}
		public bool BianShenLeftTimeSpecified
		{
			get { return BianShenLeftTime != null && BianShenLeftTimeHasVal; }
		}
		/// <summary>
		/// CuiTiLvl and CuiTiExp, like the wing and realm groups below, are split into separate
		/// members with separate flags rather than one nested message, so each part must be
		/// assigned on its own to count as specified.
		/// </summary>
		private bool CuiTiLvlHasVal = false;
		public int _CuiTiLvl;
		[global::ProtoBuf.ProtoMember(19, IsRequired = true)]
		public int CuiTiLvl
		{
			get { return _CuiTiLvl;}
			set 
			{
				_CuiTiLvl = value;
				CuiTiLvlHasVal = true;
			}
		}
		public bool CuiTiLvlSpecified
		{
			get { return CuiTiLvl != null && CuiTiLvlHasVal; }
		}
		private bool CuiTiExpHasVal = false;
		public int _CuiTiExp;
		[global::ProtoBuf.ProtoMember(20, IsRequired = true)]
		public int CuiTiExp
		{
			get { return _CuiTiExp;}
			set 
			{
				_CuiTiExp = value;
				CuiTiExpHasVal = true;
			}
		}
		public bool CuiTiExpSpecified
		{
			get { return CuiTiExp != null && CuiTiExpHasVal; }
		}
		private bool SenseHasVal = false;
		public int _Sense;
		[global::ProtoBuf.ProtoMember(21, IsRequired = true)]
		public int Sense
		{
			get { return _Sense;}
			set 
			{
				_Sense = value;
				SenseHasVal = true;
			}
		}
		public bool SenseSpecified
		{
			get { return Sense != null && SenseHasVal; }
		}
		/// <summary>
		/// The four wing members on tags 22 to 25 follow the same split. Assigning WingBigLvl alone
		/// leaves WingSmallLvlSpecified, WingExpSpecified and WingIdSpecified false.
		/// </summary>
		private bool WingBigLvlHasVal = false;
		public int _WingBigLvl;
		[global::ProtoBuf.ProtoMember(22, IsRequired = true)]
		public int WingBigLvl
		{
			get { return _WingBigLvl;}
			set 
			{
				_WingBigLvl = value;
				WingBigLvlHasVal = true;
			}
		}
		public bool WingBigLvlSpecified
		{
			get { return WingBigLvl != null && WingBigLvlHasVal; }
		}
		private bool WingSmallLvlHasVal = false;
		public int _WingSmallLvl;
		[global::ProtoBuf.ProtoMember(23, IsRequired = true)]
		public int WingSmallLvl
		{
			get { return _WingSmallLvl;}
			set 
			{
				_WingSmallLvl = value;
				WingSmallLvlHasVal = true;
			}
		}
		public bool WingSmallLvlSpecified
		{
			get { return WingSmallLvl != null && WingSmallLvlHasVal; }
		}
		private bool WingExpHasVal = false;
		public int _WingExp;
		[global::ProtoBuf.ProtoMember(24, IsRequired = true)]
		public int WingExp
		{
			get { return _WingExp;}
			set 
			{
				_WingExp = value;
				WingExpHasVal = true;
			}
		}
		public bool WingExpSpecified
		{
			get { return WingExp != null && WingExpHasVal; }
		}
		private bool WingIdHasVal = false;
		public int _WingId;
		[global::ProtoBuf.ProtoMember(25, IsRequired = true)]
		public int WingId
		{
			get { return _WingId;}
			set 
			{
				_WingId = value;
				WingIdHasVal = true;
			}
		}
		public bool WingIdSpecified
		{
			get { return WingId != null && WingIdHasVal; }
		}
		private bool TattooLvlHasVal = false;
		public int _TattooLvl;
		[global::ProtoBuf.ProtoMember(26, IsRequired = true)]
		public int TattooLvl
		{
			get { return _TattooLvl;}
			set 
			{
				_TattooLvl = value;
				TattooLvlHasVal = true;
			}
		}
		public bool TattooLvlSpecified
		{
			get { return TattooLvl != null && TattooLvlHasVal; }
		}
		/// <summary>
		/// The position is held as three float members on tags 27 to 29. Setting only ScenePosX
		/// leaves ScenePosYSpecified and ScenePosZSpecified false, so a partially set position can
		/// be observed.
		/// </summary>
		private bool ScenePosXHasVal = false;
		public float _ScenePosX;
		[global::ProtoBuf.ProtoMember(27, IsRequired = true)]
		public float ScenePosX
		{
			get { return _ScenePosX;}
			set 
			{
				_ScenePosX = value;
				ScenePosXHasVal = true;
			}
		}
		public bool ScenePosXSpecified
		{
			// For a float the null test always passes, so after ScenePosX = float.NaN this
			// property returns true; no member rejects NaN or infinity.
			get { return ScenePosX != null && ScenePosXHasVal; }
		}
		private bool ScenePosYHasVal = false;
		public float _ScenePosY;
		[global::ProtoBuf.ProtoMember(28, IsRequired = true)]
		public float ScenePosY
		{
			get { return _ScenePosY;}
			set 
			{
				_ScenePosY = value;
				ScenePosYHasVal = true;
			}
		}
		public bool ScenePosYSpecified
		{
			get { return ScenePosY != null && ScenePosYHasVal; }
		}
		private bool ScenePosZHasVal = false;
		public float _ScenePosZ;
		[global::ProtoBuf.ProtoMember(29, IsRequired = true)]
		public float ScenePosZ
		{
			get { return _ScenePosZ;}
			set 
			{
				_ScenePosZ = value;
				ScenePosZHasVal = true;
			}
		}
		public bool ScenePosZSpecified
		{
			get { return ScenePosZ != null && ScenePosZHasVal; }
		}
		/// <summary>
		/// Here the property name itself carries the m_ prefix, so its backing field is
		/// _m_RealmBigLevel and its flag m_RealmBigLevelHasVal. Tag 30, not the name, decides the
		/// encoding.
		/// </summary>
		private bool m_RealmBigLevelHasVal = false;
		public int _m_RealmBigLevel;
		[global::ProtoBuf.ProtoMember(30, IsRequired = true)]
		public int m_RealmBigLevel
		{
			get { return _m_RealmBigLevel;}
			set 
			{
				_m_RealmBigLevel = value;
				m_RealmBigLevelHasVal = true;
			}
		}
		public bool m_RealmBigLevelSpecified
		{
			get { return m_RealmBigLevel != null && m_RealmBigLevelHasVal; }
		}
		private bool m_RealmSmallLevelHasVal = false;
		public int _m_RealmSmallLevel;
		[global::ProtoBuf.ProtoMember(31, IsRequired = true)]
		public int m_RealmSmallLevel
		{
			get { return _m_RealmSmallLevel;}
			set 
			{
				_m_RealmSmallLevel = value;
				m_RealmSmallLevelHasVal = true;
			}
		}
		public bool m_RealmSmallLevelSpecified
		{
			get { return m_RealmSmallLevel != null && m_RealmSmallLevelHasVal; }
		}
		private bool m_RealmExpHasVal = false;
		public int _m_RealmExp;
		[global::ProtoBuf.ProtoMember(32, IsRequired = true)]
		public int m_RealmExp
		{
			get { return _m_RealmExp;}
			set 
			{
				_m_RealmExp = value;
				m_RealmExpHasVal = true;
			}
		}
		public bool m_RealmExpSpecified
		{
			get { return m_RealmExp != null && m_RealmExpHasVal; }
		}
		/// <summary>
		/// The Last* members on tags 33 to 37, 39 and 62 hold a second set of scene values next to
		/// the current ones. Each has its own flag, so copying the current values across requires
		/// assigning every Last* property; assigning the underscore fields would leave their
		/// Specified results false.
		/// </summary>
		private bool LastSceneClassIdHasVal = false;
		public int _LastSceneClassId;
		[global::ProtoBuf.ProtoMember(33, IsRequired = true)]
		public int LastSceneClassId
		{
			get { return _LastSceneClassId;}
			set 
			{
				_LastSceneClassId = value;
				LastSceneClassIdHasVal = true;
			}
		}
		public bool LastSceneClassIdSpecified
		{
			get { return LastSceneClassId != null && LastSceneClassIdHasVal; }
		}
		private bool LastSceneInstIdHasVal = false;
		public int _LastSceneInstId;
		[global::ProtoBuf.ProtoMember(34, IsRequired = true)]
		public int LastSceneInstId
		{
			get { return _LastSceneInstId;}
			set 
			{
				_LastSceneInstId = value;
				LastSceneInstIdHasVal = true;
			}
		}
		public bool LastSceneInstIdSpecified
		{
			get { return LastSceneInstId != null && LastSceneInstIdHasVal; }
		}
		private bool LastScenePosXHasVal = false;
		public float _LastScenePosX;
		[global::ProtoBuf.ProtoMember(35, IsRequired = true)]
		public float LastScenePosX
		{
			get { return _LastScenePosX;}
			set 
			{
				_LastScenePosX = value;
				LastScenePosXHasVal = true;
			}
		}
		public bool LastScenePosXSpecified
		{
			get { return LastScenePosX != null && LastScenePosXHasVal; }
		}
		private bool LastScenePosYHasVal = false;
		public float _LastScenePosY;
		[global::ProtoBuf.ProtoMember(36, IsRequired = true)]
		public float LastScenePosY
		{
			get { return _LastScenePosY;}
			set 
			{
				_LastScenePosY = value;
				LastScenePosYHasVal = true;
			}
		}
		public bool LastScenePosYSpecified
		{
			get { return LastScenePosY != null && LastScenePosYHasVal; }
		}
		private bool LastScenePosZHasVal = false;
		public float _LastScenePosZ;
		[global::ProtoBuf.ProtoMember(37, IsRequired = true)]
		public float LastScenePosZ
		{
			get { return _LastScenePosZ;}
			set 
			{
				_LastScenePosZ = value;
				LastScenePosZHasVal = true;
			}
		}
		public bool LastScenePosZSpecified
		{
			get { return LastScenePosZ != null && LastScenePosZHasVal; }
		}
		/// <summary>
		/// IsFlyState is a bool, so IsFlyState = false still raises IsFlyStateHasVal. That lets
		/// IsFlyStateSpecified tell an explicit false from a member never assigned.
		/// </summary>
		private bool IsFlyStateHasVal = false;
		public bool _IsFlyState;
		[global::ProtoBuf.ProtoMember(38, IsRequired = true)]
		public bool IsFlyState
		{
			get { return _IsFlyState;}
			set 
			{
				_IsFlyState = value;
				IsFlyStateHasVal = true;
			}
		}
		public bool IsFlyStateSpecified
		{
			// Since a bool is never null, this reduces to IsFlyStateHasVal.
			get { return IsFlyState != null && IsFlyStateHasVal; }
		}
		private bool IsFlyStateLastSceneHasVal = false;
		public bool _IsFlyStateLastScene;
		[global::ProtoBuf.ProtoMember(39, IsRequired = true)]
		public bool IsFlyStateLastScene
		{
			get { return _IsFlyStateLastScene;}
			set 
			{
				_IsFlyStateLastScene = value;
				IsFlyStateLastSceneHasVal = true;
			}
		}
		public bool IsFlyStateLastSceneSpecified
		{
			get { return IsFlyStateLastScene != null && IsFlyStateLastSceneHasVal; }
		}
		private bool SelfZhenFaIdHasVal = false;
		public int _SelfZhenFaId;
		[global::ProtoBuf.ProtoMember(40, IsRequired = true)]
		public int SelfZhenFaId
		{
			get { return _SelfZhenFaId;}
			set 
			{
				_SelfZhenFaId = value;
				SelfZhenFaIdHasVal = true;
			}
		}
		public bool SelfZhenFaIdSpecified
		{
			get { return SelfZhenFaId != null && SelfZhenFaIdHasVal; }
		}
		/// <summary>
		/// GuildId is a long, while CurContribute and FrozenContribute below are ints. The class
		/// keeps no link between them, so each must be set separately.
		/// </summary>
		private bool GuildIdHasVal = false;
		public long _GuildId;
		[global::ProtoBuf.ProtoMember(41, IsRequired = true)]
		public long GuildId
		{
			get { return _GuildId;}
			set 
			{
				_GuildId = value;
				GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { return GuildId != null && GuildIdHasVal; }
		}
		private bool CurContributeHasVal = false;
		public int _CurContribute;
		[global::ProtoBuf.ProtoMember(42, IsRequired = true)]
		public int CurContribute
		{
			get { return _CurContribute;}
			set 
			{
				_CurContribute = value;
				CurContributeHasVal = true;
			}
		}
		public bool CurContributeSpecified
		{
			get { return CurContribute != null && CurContributeHasVal; }
		}
		private bool FrozenContributeHasVal = false;
		public int _FrozenContribute;
		[global::ProtoBuf.ProtoMember(43, IsRequired = true)]
		public int FrozenContribute
		{
			get { return _FrozenContribute;}
			set 
			{
				_FrozenContribute = value;
				FrozenContributeHasVal = true;
			}
		}
		public bool FrozenContributeSpecified
		{
			get { return FrozenContribute != null && FrozenContributeHasVal; }
		}
		/// <summary>
		/// VipExp, MountId and the three FuTi members on tags 44 to 48 follow the plain int
		/// pattern, with no range check in their setters.
		/// </summary>
		private bool VipExpHasVal = false;
		public int _VipExp;
		[global::ProtoBuf.ProtoMember(44, IsRequired = true)]
		public int VipExp
		{
			get { return _VipExp;}
			set 
			{
				_VipExp = value;
				VipExpHasVal = true;
			}
		}
		public bool VipExpSpecified
		{
			get { return VipExp != null && VipExpHasVal; }
		}
		private bool MountIdHasVal = false;
		public int _MountId;
		[global::ProtoBuf.ProtoMember(45, IsRequired = true)]
		public int MountId
		{
			get { return _MountId;}
			set 
			{
				_MountId = value;
				MountIdHasVal = true;
			}
		}
		public bool MountIdSpecified
		{
			get { return MountId != null && MountIdHasVal; }
		}
		private bool FuTiValueHasVal = false;
		public int _FuTiValue;
		[global::ProtoBuf.ProtoMember(46, IsRequired = true)]
		public int FuTiValue
		{
			get { return _FuTiValue;}
			set 
			{
				_FuTiValue = value;
				FuTiValueHasVal = true;
			}
		}
		public bool FuTiValueSpecified
		{
			get { return FuTiValue != null && FuTiValueHasVal; }
		}
		private bool FuTiLevelHasVal = false;
		public int _FuTiLevel;
		[global::ProtoBuf.ProtoMember(47, IsRequired = true)]
		public int FuTiLevel
		{
			get { return _FuTiLevel;}
			set 
			{
				_FuTiLevel = value;
				FuTiLevelHasVal = true;
			}
		}
		public bool FuTiLevelSpecified
		{
			get { return FuTiLevel != null && FuTiLevelHasVal; }
		}
		private bool FuTiExpHasVal = false;
		public int _FuTiExp;
		[global::ProtoBuf.ProtoMember(48, IsRequired = true)]
		public int FuTiExp
		{
			get { return _FuTiExp;}
			set 
			{
				_FuTiExp = value;
				FuTiExpHasVal = true;
			}
		}
		public bool FuTiExpSpecified
		{
			get { return FuTiExp != null && FuTiExpHasVal; }
		}
		/// <summary>
		/// AchievementPoint, CurrentTitle and ArenaMoney are independent ints. Any value, including
		/// a negative one, is stored and flagged as given.
		/// </summary>
		private bool AchievementPointHasVal = false;
		public int _AchievementPoint;
		[global::ProtoBuf.ProtoMember(49, IsRequired = true)]
		public int AchievementPoint
		{
			get { return _AchievementPoint;}
			set 
			{
				_AchievementPoint = value;
				AchievementPointHasVal = true;
			}
		}
		public bool AchievementPointSpecified
		{
			get { return AchievementPoint != null && AchievementPointHasVal; }
		}
		private bool CurrentTitleHasVal = false;
		public int _CurrentTitle;
		[global::ProtoBuf.ProtoMember(50, IsRequired = true)]
		public int CurrentTitle
		{
			get { return _CurrentTitle;}
			set 
			{
				_CurrentTitle = value;
				CurrentTitleHasVal = true;
			}
		}
		public bool CurrentTitleSpecified
		{
			get { return CurrentTitle != null && CurrentTitleHasVal; }
		}
		private bool ArenaMoneyHasVal = false;
		public int _ArenaMoney;
		[global::ProtoBuf.ProtoMember(51, IsRequired = true)]
		public int ArenaMoney
		{
			get { return _ArenaMoney;}
			set 
			{
				_ArenaMoney = value;
				ArenaMoneyHasVal = true;
			}
		}
		public bool ArenaMoneySpecified
		{
			get { return ArenaMoney != null && ArenaMoneyHasVal; }
		}
		private bool CurModelVisualIdHasVal = false;
		public int _CurModelVisualId;
		[global::ProtoBuf.ProtoMember(52, IsRequired = true)]
		public int CurModelVisualId
		{
			get { return _CurModelVisualId;}
			set 
			{
				_CurModelVisualId = value;
				CurModelVisualIdHasVal = true;
			}
		}
		public bool CurModelVisualIdSpecified
		{
			get { return CurModelVisualId != null && CurModelVisualIdHasVal; }
		}
		/// <summary>
		/// Poses is declared as a long on tag 53, unlike the int members around it, so assigning it
		/// from an int widens without loss, but the reverse needs a cast.
		/// </summary>
		private bool PosesHasVal = false;
		public long _Poses;
		[global::ProtoBuf.ProtoMember(53, IsRequired = true)]
		public long Poses
		{
			get { return _Poses;}
			set 
			{
				_Poses = value;
				PosesHasVal = true;
			}
		}
		public bool PosesSpecified
		{
			get { return Poses != null && PosesHasVal; }
		}
		private bool PkValueHasVal = false;
		public int _PkValue;
		[global::ProtoBuf.ProtoMember(54, IsRequired = true)]
		public int PkValue
		{
			get { return _PkValue;}
			set 
			{
				_PkValue = value;
				PkValueHasVal = true;
			}
		}
		public bool PkValueSpecified
		{
			get { return PkValue != null && PkValueHasVal; }
		}
		private bool PvpMoneyHasVal = false;
		public int _PvpMoney;
		[global::ProtoBuf.ProtoMember(55, IsRequired = true)]
		public int PvpMoney
		{
			get { return _PvpMoney;}
			set 
			{
				_PvpMoney = value;
				PvpMoneyHasVal = true;
			}
		}
		public bool PvpMoneySpecified
		{
			get { return PvpMoney != null && PvpMoneyHasVal; }
		}
		private bool LeaderValueHasVal = false;
		public int _LeaderValue;
		[global::ProtoBuf.ProtoMember(56, IsRequired = true)]
		public int LeaderValue
		{
			get { return _LeaderValue;}
			set 
			{
				_LeaderValue = value;
				LeaderValueHasVal = true;
			}
		}
		public bool LeaderValueSpecified
		{
			get { return LeaderValue != null && LeaderValueHasVal; }
		}
		/// <summary>
		/// CurTeamShipId, Chivalrous, CurStorySceneId and CurActivityNum follow the same int
		/// pattern; each is flagged only when its own property is assigned.
		/// </summary>
		private bool CurTeamShipIdHasVal = false;
		public int _CurTeamShipId;
		[global::ProtoBuf.ProtoMember(57, IsRequired = true)]
		public int CurTeamShipId
		{
			get { return _CurTeamShipId;}
			set 
			{
				_CurTeamShipId = value;
				CurTeamShipIdHasVal = true;
			}
		}
		public bool CurTeamShipIdSpecified
		{
			get { return CurTeamShipId != null && CurTeamShipIdHasVal; }
		}
		private bool ChivalrousHasVal = false;
		public int _Chivalrous;
		[global::ProtoBuf.ProtoMember(58, IsRequired = true)]
		public int Chivalrous
		{
			get { return _Chivalrous;}
			set 
			{
				_Chivalrous = value;
				ChivalrousHasVal = true;
			}
		}
		public bool ChivalrousSpecified
		{
			get { return Chivalrous != null && ChivalrousHasVal; }
		}
		private bool CurStorySceneIdHasVal = false;
		public int _CurStorySceneId;
		[global::ProtoBuf.ProtoMember(59, IsRequired = true)]
		public int CurStorySceneId
		{
			get { return _CurStorySceneId;}
			set 
			{
				_CurStorySceneId = value;
				CurStorySceneIdHasVal = true;
			}
		}
		public bool CurStorySceneIdSpecified
		{
			get { return CurStorySceneId != null && CurStorySceneIdHasVal; }
		}
		private bool CurActivityNumHasVal = false;
		public int _CurActivityNum;
		[global::ProtoBuf.ProtoMember(60, IsRequired = true)]
		public int CurActivityNum
		{
			get { return _CurActivityNum;}
			set 
			{
				_CurActivityNum = value;
				CurActivityNumHasVal = true;
			}
		}
		public bool CurActivityNumSpecified
		{
			get { return CurActivityNum != null && CurActivityNumHasVal; }
		}
		/// <summary>
		/// SceneAngle sits on tag 61, far from the ScenePosX/Y/Z tags 27 to 29, and LastSceneAngle
		/// on 62. It must therefore be assigned on its own; setting the three coordinates does not
		/// mark the angle as specified.
		/// </summary>
		private bool SceneAngleHasVal = false;
		public float _SceneAngle;
		[global::ProtoBuf.ProtoMember(61, IsRequired = true)]
		public float SceneAngle
		{
			get { return _SceneAngle;}
			set 
			{
				_SceneAngle = value;
				SceneAngleHasVal = true;
			}
		}
		public bool SceneAngleSpecified
		{
			get { return SceneAngle != null && SceneAngleHasVal; }
		}
		private bool LastSceneAngleHasVal = false;
		public float _LastSceneAngle;
		[global::ProtoBuf.ProtoMember(62, IsRequired = true)]
		public float LastSceneAngle
		{
			get { return _LastSceneAngle;}
			set 
			{
				_LastSceneAngle = value;
				LastSceneAngleHasVal = true;
			}
		}
		public bool LastSceneAngleSpecified
		{
			get { return LastSceneAngle != null && LastSceneAngleHasVal; }
		}
		/// <summary>
		/// DBVersion is a long on tag 63. The setter stores any value without comparing it with the
		/// one already held, so nothing here prevents overwriting a higher value with a lower one.
		/// </summary>
		private bool DBVersionHasVal = false;
		public long _DBVersion;
		[global::ProtoBuf.ProtoMember(63, IsRequired = true)]
		public long DBVersion
		{
			get { return _DBVersion;}
			set 
			{
				_DBVersion = value;
				DBVersionHasVal = true;
			}
		}
		public bool DBVersionSpecified
		{
			get { return DBVersion != null && DBVersionHasVal; }
		}
		/// <summary>
		/// OnlineState is a plain int. The class defines no set of allowed values, so any int is
		/// stored and flagged.
		/// </summary>
		private bool OnlineStateHasVal = false;
		public int _OnlineState;
		[global::ProtoBuf.ProtoMember(64, IsRequired = true)]
		public int OnlineState
		{
			get { return _OnlineState;}
			set 
			{
				_OnlineState = value;
				OnlineStateHasVal = true;
			}
		}
		public bool OnlineStateSpecified
		{
			get { return OnlineState != null && OnlineStateHasVal; }
		}
		/// <summary>
		/// BindYuanBao is an int like YuanBao on tag 5, while BindMoney is a long. Code that
		/// handles these together has to respect the different widths.
		/// </summary>
		private bool BindYuanBaoHasVal = false;
		public int _BindYuanBao;
		[global::ProtoBuf.ProtoMember(65, IsRequired = true)]
		public int BindYuanBao
		{
			get { return _BindYuanBao;}
			set 
			{
				_BindYuanBao = value;
				BindYuanBaoHasVal = true;
			}
		}
		public bool BindYuanBaoSpecified
		{
			get { return BindYuanBao != null && BindYuanBaoHasVal; }
		}
		/// <summary>
		/// OfflineTime is a long and the setter applies no unit conversion, so the stored value is
		/// whatever the caller supplies.
		/// </summary>
		private bool OfflineTimeHasVal = false;
		public long _OfflineTime;
		[global::ProtoBuf.ProtoMember(66, IsRequired = true)]
		public long OfflineTime
		{
			get { return _OfflineTime;}
			set 
			{
				_OfflineTime = value;
				OfflineTimeHasVal = true;
			}
		}
		public bool OfflineTimeSpecified
		{
			get { return OfflineTime != null && OfflineTimeHasVal; }
		}
		/// <summary>
		/// MinutesOC is an int while TimeInterruptOC is a long. Combining them in arithmetic
		/// promotes the int to long, and storing such a result back into MinutesOC needs a cast.
		/// </summary>
		private bool MinutesOCHasVal = false;
		public int _MinutesOC;
		[global::ProtoBuf.ProtoMember(67, IsRequired = true)]
		public int MinutesOC
		{
			get { return _MinutesOC;}
			set 
			{
				_MinutesOC = value;
				MinutesOCHasVal = true;
			}
		}
		public bool MinutesOCSpecified
		{
			get { return MinutesOC != null && MinutesOCHasVal; }
		}
		private bool TimeInterruptOCHasVal = false;
		public long _TimeInterruptOC;
		[global::ProtoBuf.ProtoMember(68, IsRequired = true)]
		public long TimeInterruptOC
		{
			get { return _TimeInterruptOC;}
			set 
			{
				_TimeInterruptOC = value;
				TimeInterruptOCHasVal = true;
			}
		}
		public bool TimeInterruptOCSpecified
		{
			get { return TimeInterruptOC != null && TimeInterruptOCHasVal; }
		}
		/// <summary>
		/// ExpRate is a float and ExpRateSecs an int, on adjacent tags 69 and 70 but with
		/// independent flags. Setting the rate alone leaves ExpRateSecsSpecified false.
		/// </summary>
		private bool ExpRateHasVal = false;
		public float _ExpRate;
		[global::ProtoBuf.ProtoMember(69, IsRequired = true)]
		public float ExpRate
		{
			get { return _ExpRate;}
			set 
			{
				_ExpRate = value;
				ExpRateHasVal = true;
			}
		}
		public bool ExpRateSpecified
		{
			get { return ExpRate != null && ExpRateHasVal; }
		}
		private bool ExpRateSecsHasVal = false;
		public int _ExpRateSecs;
		[global::ProtoBuf.ProtoMember(70, IsRequired = true)]
		public int ExpRateSecs
		{
			get { return _ExpRateSecs;}
			set 
			{
				_ExpRateSecs = value;
				ExpRateSecsHasVal = true;
			}
		}
		public bool ExpRateSecsSpecified
		{
			get { return ExpRateSecs != null && ExpRateSecsHasVal; }
		}
		/// <summary>
		/// CreateTime is a long, stored as given with no conversion.
		/// </summary>
		private bool CreateTimeHasVal = false;
		public long _CreateTime;
		[global::ProtoBuf.ProtoMember(71, IsRequired = true)]
		public long CreateTime
		{
			get { return _CreateTime;}
			set 
			{
				_CreateTime = value;
				CreateTimeHasVal = true;
			}
		}
		public bool CreateTimeSpecified
		{
			get { return CreateTime != null && CreateTimeHasVal; }
		}
		/// <summary>
		/// channel_id, like platform_id below, is a string, so together with Account and Name it is
		/// one of the only four members whose Specified result can differ from its flag.
		/// </summary>
		private bool channel_idHasVal = false;
		public string _channel_id;
		[global::ProtoBuf.ProtoMember(72, IsRequired = true)]
		public string channel_id
		{
			get { return _channel_id;}
			set 
			{
				_channel_id = value;
				channel_idHasVal = true;
			}
		}
		public bool channel_idSpecified
		{
			// Returns false both when channel_id was never assigned and when it was assigned null.
			get { return channel_id != null && channel_idHasVal; }
		}
		/// <summary>
		/// sex is a plain int on tag 73, and any int value is stored and flagged.
		/// </summary>
		private bool sexHasVal = false;
		public int _sex;
		[global::ProtoBuf.ProtoMember(73, IsRequired = true)]
		public int sex
		{
			get { return _sex;}
			set 
			{
				_sex = value;
				sexHasVal = true;
			}
		}
		public bool sexSpecified
		{
			get { return sex != null && sexHasVal; }
		}
		/// <summary>
		/// CombatPower is a long on tag 74. Its setter follows the same store-then-flag order as
		/// every other member.
		/// </summary>
		private bool CombatPowerHasVal = false;
        public long _CombatPower;
        [global::ProtoBuf.ProtoMember(74, IsRequired = true)]
        public long CombatPower
        {
			get { return _CombatPower; }
            set 
			{
				_CombatPower = value;
				CombatPowerHasVal = true;
			}
        }
		public bool CombatPowerSpecified
		{
			get { return CombatPower != null && CombatPowerHasVal; }
		}
		/// <summary>
		/// BlackCardTicket is an int on tag 75, the last member declared with IsRequired = true.
		/// </summary>
		private bool BlackCardTicketHasVal = false;
        public int _BlackCardTicket;
        [global::ProtoBuf.ProtoMember(75, IsRequired = true)]
        public int BlackCardTicket
        {
			get { return _BlackCardTicket; }
            set 
			{
				_BlackCardTicket = value;
				BlackCardTicketHasVal = true;
			}
        }
		public bool BlackCardTicketSpecified
		{
			get { return BlackCardTicket != null && BlackCardTicketHasVal; }
		}
		/// <summary>
		/// platform_id on tag 76 is the only member declared with IsRequired = false; tags 1 to 75
		/// are all marked required.
		/// </summary>
		private bool platform_idHasVal = false;
        public string _platform_id;
        [global::ProtoBuf.ProtoMember(76, IsRequired = false)]
        public string platform_id
        {
			get { return _platform_id; }
            set 
			{
				_platform_id = value;
				platform_idHasVal = true;
			}
        }
		public bool platform_idSpecified
		{
			// False when platform_id was never assigned or was assigned null, so a message that
			// omits tag 76 yields false here.
			get { return platform_id != null && platform_idHasVal; }
		}
	}
}
