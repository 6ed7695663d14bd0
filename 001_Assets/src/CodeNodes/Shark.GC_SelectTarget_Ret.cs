/*
 * Describes a selected target as a protobuf-net contract: its object id, HP as a percentage and as
 * current and maximum values, a list of impact entries, and optional details such as a guid, an
 * enemy flag, sex and the MenPai value. The scalar members share one pattern: the setter stores
 * the value and raises a private HasVal flag, which the matching XxxSpecified property returns.
 * ObjId, HpPercent and CurHp are marked IsRequired; the rest are optional.
 */
using System;
using System.Collections.Generic;
namespace Shark
{
    [global::MessageAttribute((ushort)77)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SelectTarget_Ret
	{
		  
		/// <summary>
		/// Repeated field with tag 3, created empty so it is never null after construction; it has
		/// no flag or Specified member, and an empty list adds nothing to the message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDImpactData")]
		public System.Collections.Generic.List<SMDImpactData> ImpactInfo = new System.Collections.Generic.List<SMDImpactData>();
		/// <summary>
		/// Declaration order does not matter: tag 1 here comes after tag 3 above, yet the tags
		/// alone place each field in the message.
		/// </summary>
		private bool ObjIdHasVal = false;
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
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int HpPercent
		{
			get {  return _HpPercent; }
			set { _HpPercent = value; HpPercentHasVal = true; }
		}
		public bool HpPercentSpecified {
			get { var __x__ = HpPercent; return HpPercentHasVal; }
		}

		private bool AwardStateHasVal = false;
		public int _AwardState;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int AwardState
		{
			get {  return _AwardState; }
			set { _AwardState = value; AwardStateHasVal = true; }
		}
		public bool AwardStateSpecified {
			get { var __x__ = AwardState; return AwardStateHasVal; }
		}

		private bool GuidHasVal = false;
		public long _Guid;
		/// <summary>
		/// Inside this class the name Guid means this long property, not the System.Guid type that
		/// the using directive brings in.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public long Guid
		{
			get {  return _Guid; }
			set { _Guid = value; GuidHasVal = true; }
		}
		public bool GuidSpecified {
			get { var __x__ = Guid; return GuidHasVal; }
		}

		private bool IsEnemyUserHasVal = false;
		public bool _IsEnemyUser;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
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
		/// <summary>
		/// A long, unlike the int percentage at tag 2, so raw HP values beyond the int range fit.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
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
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public long HpMax
		{
			get {  return _HpMax; }
			set { _HpMax = value; HpMaxHasVal = true; }
		}
		public bool HpMaxSpecified {
			get { var __x__ = HpMax; return HpMaxHasVal; }
		}

		private bool HeadPeiShiIdHasVal = false;
		public int _HeadPeiShiId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public int HeadPeiShiId
		{
			get {  return _HeadPeiShiId; }
			set { _HeadPeiShiId = value; HeadPeiShiIdHasVal = true; }
		}
		public bool HeadPeiShiIdSpecified {
			get { var __x__ = HeadPeiShiId; return HeadPeiShiIdHasVal; }
		}

		private bool SexHasVal = false;
		public int _Sex;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public int Sex
		{
			get {  return _Sex; }
			set { _Sex = value; SexHasVal = true; }
		}
		public bool SexSpecified {
			get { var __x__ = Sex; return SexHasVal; }
		}

		private bool MenPaiHasVal = false;
		public int _MenPai;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int MenPai
		{
			get {  return _MenPai; }
			set { _MenPai = value; MenPaiHasVal = true; }
		}
		public bool MenPaiSpecified {
			get { var __x__ = MenPai; return MenPaiHasVal; }
		}

	}
}
