/*
 * Carries attribute changes for a selected object as a protobuf-net contract: HP and MP
 * percentages, owner team and object ids, award state, an impact to add or an impact id to delete,
 * HP values, and LingGang values with a CD flag. Only ObjId is required. Every other member is
 * optional and counts as present only once its property setter runs, as its XxxSpecified property
 * reports. A sender can therefore fill in just some members and leave the others out of the
 * message.
 */
namespace Shark
{
    [global::MessageAttribute((ushort)75)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncSelectTargetAttr
	{
		
		/// <summary>
		/// The flag starts false; only the property setter raises it, and nothing here lowers it
		/// again.
		/// </summary>
		private bool ObjIdHasVal = false;
		/// <summary>
		/// Writing the public backing field directly leaves the flag untouched.
		/// </summary>
		public int _ObjId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get {  return _ObjId; }
			set { _ObjId = value; ObjIdHasVal = true; }
		}
		public bool ObjIdSpecified {
			get { var __x__ = ObjId; return ObjIdHasVal; }
		}

		private bool HpPercentHasVal = false;
		public int _HpPercent;
		/// <summary>
		/// Unlike in the select reply, the HP percentage is optional here: when HpPercentSpecified
		/// is false on a fresh instance, the value was not sent and HpPercent reads 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int HpPercent
		{
			get {  return _HpPercent; }
			set { _HpPercent = value; HpPercentHasVal = true; }
		}
		public bool HpPercentSpecified {
			get { var __x__ = HpPercent; return HpPercentHasVal; }
		}

		private bool MpPercentHasVal = false;
		public int _MpPercent;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int MpPercent
		{
			get {  return _MpPercent; }
			set { _MpPercent = value; MpPercentHasVal = true; }
		}
		public bool MpPercentSpecified {
			get { var __x__ = MpPercent; return MpPercentHasVal; }
		}

		private bool BelongTeamIDHasVal = false;
		public int _BelongTeamID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int BelongTeamID
		{
			get {  return _BelongTeamID; }
			set { _BelongTeamID = value; BelongTeamIDHasVal = true; }
		}
		public bool BelongTeamIDSpecified {
			get { var __x__ = BelongTeamID; return BelongTeamIDHasVal; }
		}

		private bool BelongObjIDHasVal = false;
		public int _BelongObjID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int BelongObjID
		{
			get {  return _BelongObjID; }
			set { _BelongObjID = value; BelongObjIDHasVal = true; }
		}
		public bool BelongObjIDSpecified {
			get { var __x__ = BelongObjID; return BelongObjIDHasVal; }
		}

		private bool AwardStateHasVal = false;
		public int _AwardState;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public int AwardState
		{
			get {  return _AwardState; }
			set { _AwardState = value; AwardStateHasVal = true; }
		}
		public bool AwardStateSpecified {
			get { var __x__ = AwardState; return AwardStateHasVal; }
		}

		/// <summary>
		/// The only reference-typed member; its flag is set even when null is assigned.
		/// </summary>
		private bool AddImpactHasVal = false;
		public SMDImpactData _AddImpact;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public SMDImpactData AddImpact
		{
			get {  return _AddImpact; }
			set { _AddImpact = value; AddImpactHasVal = true; }
		}
		/// <summary>
		/// Also requires a non-null object, so assigning null leaves AddImpactSpecified false and
		/// the member is not written. For example, AddImpact = null gives a flag of true but a
		/// Specified value of false.
		/// </summary>
		public bool AddImpactSpecified {
			get { var __x__ = AddImpact; return AddImpact != null && AddImpactHasVal; }
		}

		/// <summary>
		/// Deletion goes by a plain int impact id, while addition carries a whole SMDImpactData.
		/// </summary>
		private bool DeleteImpactIdHasVal = false;
		public int _DeleteImpactId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int DeleteImpactId
		{
			get {  return _DeleteImpactId; }
			set { _DeleteImpactId = value; DeleteImpactIdHasVal = true; }
		}
		public bool DeleteImpactIdSpecified {
			get { var __x__ = DeleteImpactId; return DeleteImpactIdHasVal; }
		}

		private bool IsEnemyUserHasVal = false;
		public bool _IsEnemyUser;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public bool IsEnemyUser
		{
			get {  return _IsEnemyUser; }
			set { _IsEnemyUser = value; IsEnemyUserHasVal = true; }
		}
		public bool IsEnemyUserSpecified {
			get { var __x__ = IsEnemyUser; return IsEnemyUserHasVal; }
		}

		private bool CurHpHasVal = false;
		public long _CurHp;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public long CurHp
		{
			get {  return _CurHp; }
			set { _CurHp = value; CurHpHasVal = true; }
		}
		public bool CurHpSpecified {
			get { var __x__ = CurHp; return CurHpHasVal; }
		}

		private bool HpMaxHasVal = false;
		public long _HpMax;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public long HpMax
		{
			get {  return _HpMax; }
			set { _HpMax = value; HpMaxHasVal = true; }
		}
		public bool HpMaxSpecified {
			get { var __x__ = HpMax; return HpMaxHasVal; }
		}

		/// <summary>
		/// Same long type as CurHp and HpMax, with its own maximum at tag 13.
		/// </summary>
		private bool CurLingGangHasVal = false;
		public long _CurLingGang;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public long CurLingGang
		{
			get {  return _CurLingGang; }
			set { _CurLingGang = value; CurLingGangHasVal = true; }
		}
		public bool CurLingGangSpecified {
			get { var __x__ = CurLingGang; return CurLingGangHasVal; }
		}

		private bool MaxLingGangHasVal = false;
		public long _MaxLingGang;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public long MaxLingGang
		{
			get {  return _MaxLingGang; }
			set { _MaxLingGang = value; MaxLingGangHasVal = true; }
		}
		public bool MaxLingGangSpecified {
			get { var __x__ = MaxLingGang; return MaxLingGangHasVal; }
		}

		/// <summary>
		/// An assigned false still counts as a sent value; IsLingGangCDSpecified tells an assigned
		/// false apart from an absent one.
		/// </summary>
		private bool IsLingGangCDHasVal = false;
		public bool _IsLingGangCD;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
		public bool IsLingGangCD
		{
			get {  return _IsLingGangCD; }
			set { _IsLingGangCD = value; IsLingGangCDHasVal = true; }
		}
		public bool IsLingGangCDSpecified {
			get { var __x__ = IsLingGangCD; return IsLingGangCDHasVal; }
		}

	}
}
