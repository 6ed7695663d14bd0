/*
 * Declares the protobuf-net message contracts for the Shark namespace. Each class carries a
 * distinct ushort id in its Message attribute, from 595 to 611. Each scalar member follows the
 * same pattern: a public backing field, a private HasVal flag that the property setter raises, and
 * a read-only Specified property that reports the flag. The Specified property therefore tells
 * whether a value was ever assigned, which is different from whether the value is nonzero.
 * Repeated members are plain public lists. They are created empty when the message is constructed.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using System.Security;
    using ProtoBuf;
    using UnityEngine;

    #region CG_ChangeSceneMirror

    /// <summary>
    /// 切换场景的镜像场景
    /// </summary>
    [Message((ushort)611)]
	[ProtoContract()]    
	public class CG_ChangeSceneMirror
	{
        #region Basic
        /// <summary>
        /// The flag is set only by the SceneInstId setter and is never cleared. A fresh message
        /// reports SceneInstIdSpecified as false even though SceneInstId reads 0, and setting
        /// SceneInstId to 0 turns it true.
        /// </summary>
        private bool SceneInstIdHasVal;
        /// <summary>
        /// The backing field is public, so code that writes _SceneInstId directly bypasses the
        /// setter and leaves the HasVal flag false.
        /// </summary>
        public int _SceneInstId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SceneInstId { get => _SceneInstId; set { _SceneInstId = value; SceneInstIdHasVal = true; } }
        /// <summary>
        /// Follows the XxxSpecified naming convention that protobuf-net recognizes for member
        /// presence, so renaming it apart from SceneInstId loses that pairing.
        /// </summary>
        public bool SceneInstIdSpecified { get => SceneInstIdHasVal; }
        #endregion
    }

    #endregion

    #region GC_MoneyLimitMsg

    /// <summary>
    /// This id and the others in the file are all distinct. A new message needs an id that none of
    /// these classes already uses.
    /// </summary>
    [Message((ushort)595)]
	[ProtoContract()]
	public class GC_MoneyLimitMsg
	{				
		#region Basic
		/// <summary>
		/// Type is a plain int and the code puts no range on it. When it is never assigned it reads
		/// 0 and TypeSpecified stays false.
		/// </summary>
		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type { get => _Type; set { _Type = value; TypeHasVal = true; } }
		public bool TypeSpecified { get => TypeHasVal; }
		#endregion
	}
	#endregion
	#region GC_OpenCSItemBox_Ret
	[Message((ushort)596)]
	[ProtoContract()]
	public class GC_OpenCSItemBox_Ret
	{				
		#region Basic
		/// <summary>
		/// ItemId and ItemCount are two independent repeated fields, tags 1 and 2. Nothing here
		/// keeps their lengths equal, so a reader indexing one by the other must check both counts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, TypeName = "Shark.int")]
		public List<int> ItemId = new List<int>();
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, TypeName = "Shark.int")]
		public List<int> ItemCount = new List<int>();
		/// <summary>
		/// Exp, Money and MoneyType follow the same flag pattern as the other scalars, on tags 3, 4
		/// and 5 after the two lists.
		/// </summary>
		private bool ExpHasVal;
		public int _Exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Exp { get => _Exp; set { _Exp = value; ExpHasVal = true; } }
		public bool ExpSpecified { get => ExpHasVal; }
		private bool MoneyHasVal;
		public int _Money;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int Money { get => _Money; set { _Money = value; MoneyHasVal = true; } }
		public bool MoneySpecified { get => MoneyHasVal; }
		/// <summary>
		/// MoneyType is sent alongside Money as a separate int. The class does not link the two
		/// values or validate either of them.
		/// </summary>
		private bool MoneyTypeHasVal;
		public int _MoneyType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int MoneyType { get => _MoneyType; set { _MoneyType = value; MoneyTypeHasVal = true; } }
		public bool MoneyTypeSpecified { get => MoneyTypeHasVal; }
		#endregion
	}
	#endregion
	#region CG_BuyCardPacket_Ask
	[Message((ushort)597)]
	[ProtoContract()]
	public class CG_BuyCardPacket_Ask
	{				
		#region Basic
		/// <summary>
		/// The request's only payload is CardPacketId on tag 1. A message built without setting it
		/// still holds 0, and CardPacketIdSpecified reports false.
		/// </summary>
		private bool CardPacketIdHasVal;
		public int _CardPacketId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int CardPacketId { get => _CardPacketId; set { _CardPacketId = value; CardPacketIdHasVal = true; } }
		public bool CardPacketIdSpecified { get => CardPacketIdHasVal; }
		#endregion
	}
	#endregion
	#region GC_BuyCardPacket_Ret
	[Message((ushort)598)]
	[ProtoContract()]
	public class GC_BuyCardPacket_Ret
	{				
		#region Basic
		/// <summary>
		/// CardId and CardCount are separate lists on tags 1 and 2. Their lengths are not tied
		/// together by this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, TypeName = "Shark.int")]
		public List<int> CardId = new List<int>();
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, TypeName = "Shark.int")]
		public List<int> CardCount = new List<int>();
		#endregion
	}
	#endregion
	#region CG_StrengthenEquipQH_Ask
	[Message((ushort)599)]
	[ProtoContract()]
	public class CG_StrengthenEquipQH_Ask
	{				
		#region Basic
		/// <summary>
		/// The request carries a single int, EquipComponent. The matching reply below repeats that
		/// value on tag 2 of its own class.
		/// </summary>
		private bool EquipComponentHasVal;
		public int _EquipComponent;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int EquipComponent { get => _EquipComponent; set { _EquipComponent = value; EquipComponentHasVal = true; } }
		public bool EquipComponentSpecified { get => EquipComponentHasVal; }
		#endregion
	}
	#endregion
	#region GC_StrengthenEquipQH_Ret
	[Message((ushort)600)]
	[ProtoContract()]
	public class GC_StrengthenEquipQH_Ret
	{				
		#region Basic
		/// <summary>
		/// The reply mixes single values on tags 1–4 with three repeated lists on tags 5–7. The
		/// lists are independent of each other and of the scalars.
		/// </summary>
		private bool ResultHasVal;
		public int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Result { get => _Result; set { _Result = value; ResultHasVal = true; } }
		public bool ResultSpecified { get => ResultHasVal; }
		private bool EquipComponentHasVal;
		public int _EquipComponent;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int EquipComponent { get => _EquipComponent; set { _EquipComponent = value; EquipComponentHasVal = true; } }
		public bool EquipComponentSpecified { get => EquipComponentHasVal; }
		private bool EquipLvlHasVal;
		public int _EquipLvl;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int EquipLvl { get => _EquipLvl; set { _EquipLvl = value; EquipLvlHasVal = true; } }
		public bool EquipLvlSpecified { get => EquipLvlHasVal; }
		private bool EquipExpHasVal;
		public int _EquipExp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int EquipExp { get => _EquipExp; set { _EquipExp = value; EquipExpHasVal = true; } }
		public bool EquipExpSpecified { get => EquipExpHasVal; }
		/// <summary>
		/// ComponentList, EquipLvlList and EquipExpList are each initialized empty. An empty list
		/// is a valid state, and the class never requires the three to match in length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, TypeName = "Shark.int")]
		public List<int> ComponentList = new List<int>();
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, TypeName = "Shark.int")]
		public List<int> EquipLvlList = new List<int>();
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, TypeName = "Shark.int")]
		public List<int> EquipExpList = new List<int>();
        #endregion
    }
    #endregion
    #region GC_FunctionPerpare_Ret
    [Message((ushort)601)]
    [ProtoContract()]
    public class GC_FunctionPerpare_Ret
    {
        #region Basic
        /// <summary>
        /// IsSuccess is declared required while FuncPerID on tag 2 is declared optional. Only
        /// FuncPerIDSpecified can meaningfully stay false on an incoming message.
        /// </summary>
        private bool IsSuccessHasVal;
        public bool _IsSuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsSuccess { get => _IsSuccess; set { _IsSuccess = value; IsSuccessHasVal = true; } }
        public bool IsSuccessSpecified { get => IsSuccessHasVal; }
        /// <summary>
        /// When FuncPerID is absent from the data, its setter is never called, so
        /// FuncPerIDSpecified separates "not sent" from an explicit 0.
        /// </summary>
        private bool FuncPerIDHasVal;
        public int _FuncPerID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int FuncPerID { get => _FuncPerID; set { _FuncPerID = value; FuncPerIDHasVal = true; } }
        public bool FuncPerIDSpecified { get => FuncPerIDHasVal; }
        #endregion
    }
    #endregion
    #region GC_OnDebuff
    [Message((ushort)602)]
    [ProtoContract()]
    public class GC_OnDebuff
    {
        #region Basic
        /// <summary>
        /// Every member of this message is declared optional (IsRequired = false), so each
        /// Specified property is the way to tell which of the six values was actually present.
        /// </summary>
        private bool LimitIdHasVal;
        public int _LimitId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int LimitId { get => _LimitId; set { _LimitId = value; LimitIdHasVal = true; } }
        public bool LimitIdSpecified { get => LimitIdHasVal; }
        private bool LimitStateHasVal;
        public bool _LimitState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public bool LimitState { get => _LimitState; set { _LimitState = value; LimitStateHasVal = true; } }
        public bool LimitStateSpecified { get => LimitStateHasVal; }
        private bool LimitStateDurationHasVal;
        /// <summary>
        /// LimitStateDuration is a long, unlike the int members around it. Its unit is not defined
        /// in this class.
        /// </summary>
        public long _LimitStateDuration;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long LimitStateDuration { get => _LimitStateDuration; set { _LimitStateDuration = value; LimitStateDurationHasVal = true; } }
        public bool LimitStateDurationSpecified { get => LimitStateDurationHasVal; }
        private bool AnimaStateHasVal;
        public int _AnimaState;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int AnimaState { get => _AnimaState; set { _AnimaState = value; AnimaStateHasVal = true; } }
        public bool AnimaStateSpecified { get => AnimaStateHasVal; }
        private bool AnimaIdHasVal;
        public int _AnimaId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int AnimaId { get => _AnimaId; set { _AnimaId = value; AnimaIdHasVal = true; } }
        public bool AnimaIdSpecified { get => AnimaIdHasVal; }
        /// <summary>
        /// Action is a bool on tag 6. Its Specified flag is needed to tell an explicit false from a
        /// value that was never set.
        /// </summary>
        private bool ActionHasVal;
        public bool _Action;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public bool Action { get => _Action; set { _Action = value; ActionHasVal = true; } }
        public bool ActionSpecified { get => ActionHasVal; }
        #endregion
    }
    #endregion
    #region CG_ReconnectCreateObj_Ask
    [Message((ushort)603)]
    [ProtoContract()]
    public class CG_ReconnectCreateObj_Ask
    {				
		#region Basic
		/// <summary>
		/// SceneId on tag 1 is the request's only member and is declared required.
		/// </summary>
		private bool SceneIdHasVal;
		public int _SceneId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SceneId { get => _SceneId; set { _SceneId = value; SceneIdHasVal = true; } }
        public bool SceneIdSpecified { get => SceneIdHasVal; }
        #endregion
    }
    #endregion
    #region GC_RequestMarryTwice
    /// <summary>
    /// This class has no members, so the message consists only of its id 604.
    /// </summary>
    [Message((ushort)604)]
    [ProtoContract()]
    public class GC_RequestMarryTwice_Ask
    {

    }

    /// <summary>
    /// Like 604, this class is empty and carries only its id 605.
    /// </summary>
    [Message((ushort)605)]
    [ProtoContract()]
    public class CG_RequestMarryTwice_Ret
    {
        
    }
    #endregion
    #region GC_MarrySuccess
    [Message((ushort)606)]
    [ProtoContract()]
    public class GC_MarrySuccess
    {
        #region Basic
        /// <summary>
        /// PartnerNameSpecified is stricter than the flag alone. Setting PartnerName to null raises
        /// the flag, yet PartnerNameSpecified still returns false because of the null check.
        /// </summary>
        private bool PartnerNameHasVal;
        public string _PartnerName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string PartnerName { get => _PartnerName; set { _PartnerName = value; PartnerNameHasVal = true; } }
        public bool PartnerNameSpecified { get => PartnerName != null && PartnerNameHasVal; }
        private bool PartnerGuidHasVal;
        public long _PartnerGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long PartnerGuid { get => _PartnerGuid; set { _PartnerGuid = value; PartnerGuidHasVal = true; } }
        public bool PartnerGuidSpecified { get => PartnerGuidHasVal; }
        private bool PartnerMenPaiHasVal;
        public int _PartnerMenPai;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int PartnerMenPai { get => _PartnerMenPai; set { _PartnerMenPai = value; PartnerMenPaiHasVal = true; } }
        public bool PartnerMenPaiSpecified { get => PartnerMenPaiHasVal; }
        private bool PartnerKneadfaceDataHasVal;
        /// <summary>
        /// PartnerKneadfaceData is a nested contract of type SMDKneadFaceFinalData. As with
        /// strings, assigning null leaves PartnerKneadfaceDataSpecified false.
        /// </summary>
        public SMDKneadFaceFinalData _PartnerKneadfaceData;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public SMDKneadFaceFinalData PartnerKneadfaceData { get => _PartnerKneadfaceData; set { _PartnerKneadfaceData = value; PartnerKneadfaceDataHasVal = true; } }
        public bool PartnerKneadfaceDataSpecified { get => PartnerKneadfaceData != null && PartnerKneadfaceDataHasVal; }
        private bool PartnerHairHasVal;
        public int _PartnerHair;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int PartnerHair { get => _PartnerHair; set { _PartnerHair = value; PartnerHairHasVal = true; } }
        public bool PartnerHairSpecified { get => PartnerHairHasVal; }
        /// <summary>
        /// lParam is a long on tag 6 whose meaning this class does not define. It follows the plain
        /// flag pattern with no null check.
        /// </summary>
        private bool lParamHasVal;
        public long _lParam;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public long lParam { get => _lParam; set { _lParam = value; lParamHasVal = true; } }
        public bool lParamSpecified { get => lParamHasVal; }
        #endregion
    }
    #endregion
    #region GC_DivorceSuccess
    [Message((ushort)607)]
    [ProtoContract()]
    public class GC_DivorceSuccess
    {
        #region Basic
        /// <summary>
        /// Both GUIDs in this message are optional longs on tags 1 and 2. A receiver should consult
        /// lSenderGuidSpecified and lRecGuidSpecified before trusting a 0.
        /// </summary>
        private bool lSenderGuidHasVal;
        public long _lSenderGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long lSenderGuid { get => _lSenderGuid; set { _lSenderGuid = value; lSenderGuidHasVal = true; } }
        public bool lSenderGuidSpecified { get => lSenderGuidHasVal; }
        private bool lRecGuidHasVal;
        public long _lRecGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long lRecGuid { get => _lRecGuid; set { _lRecGuid = value; lRecGuidHasVal = true; } }
        public bool lRecGuidSpecified { get => lRecGuidHasVal; }
        #endregion
    }
    #endregion
    #region GC_MarryBroadCast
    [Message((ushort)608)]
    [ProtoContract()]
    public class GC_MarryBroadCast
    {
        #region Basic
        /// <summary>
        /// The broadcast interleaves GUIDs and names: the sender GUID is on tag 1 and its name on
        /// tag 2, and the receiver GUID is on tag 3 and its name on tag 4. All four are optional.
        /// </summary>
        private bool lSenderGuidHasVal;
        public long _lSenderGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long lSenderGuid { get => _lSenderGuid; set { _lSenderGuid = value; lSenderGuidHasVal = true; } }
        public bool lSenderGuidSpecified { get => lSenderGuidHasVal; }
        private bool SenderPartnerNameHasVal;
        public string _SenderPartnerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public string SenderPartnerName { get => _SenderPartnerName; set { _SenderPartnerName = value; SenderPartnerNameHasVal = true; } }
        /// <summary>
        /// The string members here also fold a null check into Specified. Both
        /// SenderPartnerNameSpecified and RecPartnerNameSpecified are false for null even after
        /// assignment.
        /// </summary>
        public bool SenderPartnerNameSpecified { get => SenderPartnerName != null && SenderPartnerNameHasVal; }
        private bool lRecGuidHasVal;
        public long _lRecGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long lRecGuid { get => _lRecGuid; set { _lRecGuid = value; lRecGuidHasVal = true; } }
        public bool lRecGuidSpecified { get => lRecGuidHasVal; }
        private bool RecPartnerNameHasVal;
        public string _RecPartnerName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public string RecPartnerName { get => _RecPartnerName; set { _RecPartnerName = value; RecPartnerNameHasVal = true; } }
        public bool RecPartnerNameSpecified { get => RecPartnerName != null && RecPartnerNameHasVal; }
        #endregion
    }
    #endregion

    #region GC_SyncTeamInfo
    [Message((ushort)609)]
    [ProtoContract()]
    public class GC_SyncTeamInfo
    {
        #region Basic
        /// <summary>
        /// Tags 1–8 of GC_SyncTeamInfo are required scalars, and tags 9 and 10 are repeated nested
        /// members.
        /// </summary>
        private bool TeamIdHasVal;
        public int _TeamId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TeamId { get => _TeamId; set { _TeamId = value; TeamIdHasVal = true; } }
        public bool TeamIdSpecified { get => TeamIdHasVal; }
        private bool TeamLeaderHasVal;
        public long _TeamLeader;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long TeamLeader { get => _TeamLeader; set { _TeamLeader = value; TeamLeaderHasVal = true; } }
        public bool TeamLeaderSpecified { get => TeamLeaderHasVal; }
        private bool TargetIdHasVal;
        public int _TargetId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int TargetId { get => _TargetId; set { _TargetId = value; TargetIdHasVal = true; } }
        public bool TargetIdSpecified { get => TargetIdHasVal; }
        /// <summary>
        /// MinLimit and MaxLimit are independent ints. The class does not check that MinLimit is
        /// less than or equal to MaxLimit.
        /// </summary>
        private bool MinLimitHasVal;
        public int _MinLimit;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int MinLimit { get => _MinLimit; set { _MinLimit = value; MinLimitHasVal = true; } }
        public bool MinLimitSpecified { get => MinLimitHasVal; }
        private bool MaxLimitHasVal;
        public int _MaxLimit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int MaxLimit { get => _MaxLimit; set { _MaxLimit = value; MaxLimitHasVal = true; } }
        public bool MaxLimitSpecified { get => MaxLimitHasVal; }
        private bool IsAutoMatchHasVal;
        public bool _IsAutoMatch;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public bool IsAutoMatch { get => _IsAutoMatch; set { _IsAutoMatch = value; IsAutoMatchHasVal = true; } }
        public bool IsAutoMatchSpecified { get => IsAutoMatchHasVal; }
        private bool TeamShipIdHasVal;
        public int _TeamShipId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int TeamShipId { get => _TeamShipId; set { _TeamShipId = value; TeamShipIdHasVal = true; } }
        public bool TeamShipIdSpecified { get => TeamShipIdHasVal; }
        private bool IsInTeamShipHasVal;
        public bool _IsInTeamShip;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public bool IsInTeamShip { get => _IsInTeamShip; set { _IsInTeamShip = value; IsInTeamShipHasVal = true; } }
        public bool IsInTeamShipSpecified { get => IsInTeamShipHasVal; }
        /// <summary>
        /// TeamMemberList and ApplicantList both hold TeamMemberInfo entries on separate tags 9 and
        /// 10. Both start empty, so a team with no applicants leaves ApplicantList with zero items
        /// rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, TypeName = "Shark.TeamMemberInfo")]
        public List<TeamMemberInfo> TeamMemberList = new List<TeamMemberInfo>();
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, TypeName = "Shark.TeamMemberInfo")]
        public List<TeamMemberInfo> ApplicantList = new List<TeamMemberInfo>();
        #endregion
    }
	#endregion

	#region GC_ReconnectSyncData
	[Message((ushort)610)]
	[ProtoContract()]
	public class GC_ReconnectSyncData
	{				
		#region Basic
		/// <summary>
		/// Tags 1–8 and 11 are declared required, and tags 9 and 10 are optional.
		/// </summary>
		private bool IsDieHasVal;
		public bool _IsDie;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsDie { get => _IsDie; set { _IsDie = value; IsDieHasVal = true; } }
		public bool IsDieSpecified { get => IsDieHasVal; }
		private bool MountIdHasVal;
		public int _MountId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MountId { get => _MountId; set { _MountId = value; MountIdHasVal = true; } }
		public bool MountIdSpecified { get => MountIdHasVal; }
		/// <summary>
		/// The tag numbers do not follow the axis order of the names: PosX is tag 3, PosZ is tag 4
		/// and PosY is tag 5. Data is matched by tag, so declarations can be reordered, but
		/// changing these numbers changes the wire layout.
		/// </summary>
		private bool PosXHasVal;
		public float _PosX;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float PosX { get => _PosX; set { _PosX = value; PosXHasVal = true; } }
		public bool PosXSpecified { get => PosXHasVal; }
		private bool PosZHasVal;
		public float _PosZ;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float PosZ { get => _PosZ; set { _PosZ = value; PosZHasVal = true; } }
		public bool PosZSpecified { get => PosZHasVal; }
		private bool PosYHasVal;
		public float _PosY;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public float PosY { get => _PosY; set { _PosY = value; PosYHasVal = true; } }
		public bool PosYSpecified { get => PosYHasVal; }
		/// <summary>
		/// FaceDir is a single float on tag 6. The class does not say what unit or range it uses.
		/// </summary>
		private bool FaceDirHasVal;
		public float _FaceDir;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public float FaceDir { get => _FaceDir; set { _FaceDir = value; FaceDirHasVal = true; } }
		public bool FaceDirSpecified { get => FaceDirHasVal; }
		private bool IsFlyingHasVal;
		public bool _IsFlying;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public bool IsFlying { get => _IsFlying; set { _IsFlying = value; IsFlyingHasVal = true; } }
		public bool IsFlyingSpecified { get => IsFlyingHasVal; }
		private bool HpHasVal;
		public long _Hp;
        /// <summary>
        /// hp
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public long Hp { get => _Hp; set { _Hp = value; HpHasVal = true; } }
		public bool HpSpecified { get => HpHasVal; }
		/// <summary>
		/// isMoving and isBloodAwake, on tags 9 and 10, are the only optional members of this
		/// reply.
		/// </summary>
		private bool isMovingHasVal;
		public bool _isMoving;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public bool isMoving { get => _isMoving; set { _isMoving = value; isMovingHasVal = true; } }
		public bool isMovingSpecified { get => isMovingHasVal; }
		private bool isBloodAwakeHasVal;
		public bool _isBloodAwake;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false)]
        public bool isBloodAwake { get => _isBloodAwake; set { _isBloodAwake = value; isBloodAwakeHasVal = true; } }
        public bool isBloodAwakeSpecified { get => isBloodAwakeHasVal; }
        /// <summary>
        /// MissionData is a nested SMDMission on tag 11. MissionDataSpecified adds a null check, so
        /// assigning null reports it as unspecified.
        /// </summary>
        private bool MissionDataHasVal;
        public SMDMission _MissionData;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public SMDMission MissionData { get => _MissionData; set { _MissionData = value; MissionDataHasVal = true; } }
        public bool MissionDataSpecified { get => MissionData != null && MissionDataHasVal; }
        #endregion
    }
    #endregion	
}
