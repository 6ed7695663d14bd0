/*
 * Holds one heal-or-damage report as a protobuf-net contract: receiver and sender ids, the HP
 * change, current HP, damage type, skill id and several flags and counts. Every member follows one
 * pattern: a public backing field, a property whose setter also sets a private HasVal flag, and a
 * read-only XxxSpecified property that returns that flag. protobuf-net looks for such XxxSpecified
 * members when deciding whether to write a field, so a value counts as present only once it has
 * been assigned through its property.
 */
namespace Shark
{
    [global::MessageAttribute((ushort)74)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_DetailHealsAndDamages
	{
		
		/// <summary>
		/// Starts false and is raised only by the property setter; assigning 0 still counts as set.
		/// </summary>
		private bool m_nReceiverIdHasVal = false;
		/// <summary>
		/// Public backing field; writing _m_nReceiverId directly skips the flag, so the Specified
		/// property stays false.
		/// </summary>
		public int _m_nReceiverId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_nReceiverId
		{
			get {  return _m_nReceiverId; }
			set { _m_nReceiverId = value; m_nReceiverIdHasVal = true; }
		}
		public bool m_nReceiverIdSpecified {
			get { var __x__ = m_nReceiverId; return m_nReceiverIdHasVal; }
		}

		private bool m_nSenderIdHasVal = false;
		public int _m_nSenderId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int m_nSenderId
		{
			get {  return _m_nSenderId; }
			set { _m_nSenderId = value; m_nSenderIdHasVal = true; }
		}
		public bool m_nSenderIdSpecified {
			get { var __x__ = m_nSenderId; return m_nSenderIdHasVal; }
		}

		private bool m_lHpModificationHasVal = false;
		public long _m_lHpModification;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long m_lHpModification
		{
			get {  return _m_lHpModification; }
			set { _m_lHpModification = value; m_lHpModificationHasVal = true; }
		}
		public bool m_lHpModificationSpecified {
			get { var __x__ = m_lHpModification; return m_lHpModificationHasVal; }
		}

		private bool m_bCriticalHasVal = false;
		public bool _m_bCritical;
		/// <summary>
		/// Wire tags jump from 3 to 6; the tag number, not the order of declaration, identifies
		/// each field, so these numbers must match the peer's schema.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public bool m_bCritical
		{
			get {  return _m_bCritical; }
			set { _m_bCritical = value; m_bCriticalHasVal = true; }
		}
		public bool m_bCriticalSpecified {
			get { var __x__ = m_bCritical; return m_bCriticalHasVal; }
		}

		private bool m_nDamageTypeHasVal = false;
		public int _m_nDamageType;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int m_nDamageType
		{
			get {  return _m_nDamageType; }
			set { _m_nDamageType = value; m_nDamageTypeHasVal = true; }
		}
		public bool m_nDamageTypeSpecified {
			get { var __x__ = m_nDamageType; return m_nDamageTypeHasVal; }
		}

		private bool m_nCountHasVal = false;
		public uint _m_nCount;
		/// <summary>
		/// Count and interval are unsigned, so they cannot carry negative values; the property
		/// types set the wire encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public uint m_nCount
		{
			get {  return _m_nCount; }
			set { _m_nCount = value; m_nCountHasVal = true; }
		}
		public bool m_nCountSpecified {
			get { var __x__ = m_nCount; return m_nCountHasVal; }
		}

		private bool m_fIntervalHasVal = false;
		public uint _m_fInterval;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public uint m_fInterval
		{
			get {  return _m_fInterval; }
			set { _m_fInterval = value; m_fIntervalHasVal = true; }
		}
		public bool m_fIntervalSpecified {
			get { var __x__ = m_fInterval; return m_fIntervalHasVal; }
		}

		private bool m_IsHuiXinHasVal = false;
		public bool _m_IsHuiXin;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public bool m_IsHuiXin
		{
			get {  return _m_IsHuiXin; }
			set { _m_IsHuiXin = value; m_IsHuiXinHasVal = true; }
		}
		public bool m_IsHuiXinSpecified {
			get { var __x__ = m_IsHuiXin; return m_IsHuiXinHasVal; }
		}

		private bool m_skillIdHasVal = false;
		public int _m_skillId;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int m_skillId
		{
			get {  return _m_skillId; }
			set { _m_skillId = value; m_skillIdHasVal = true; }
		}
		public bool m_skillIdSpecified {
			get { var __x__ = m_skillId; return m_skillIdHasVal; }
		}

		private bool m_nowHpHasVal = false;
		public long _m_nowHp;
		/// <summary>
		/// Current HP is required, like the HP change at tag 3; both are long, so they hold values
		/// beyond the int range.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public long m_nowHp
		{
			get {  return _m_nowHp; }
			set { _m_nowHp = value; m_nowHpHasVal = true; }
		}
		public bool m_nowHpSpecified {
			get { var __x__ = m_nowHp; return m_nowHpHasVal; }
		}

	}
}
