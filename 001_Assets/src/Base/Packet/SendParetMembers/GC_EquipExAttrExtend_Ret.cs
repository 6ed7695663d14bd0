/*
 * Carries a long, two ints and a bool as required protobuf-net fields 1 to 4 of message number
 * 222. Each property setter stores into a public backing field and raises its private HasVal flag,
 * which the Specified property returns; the flags never reset.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)222)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_EquipExAttrExtend_Ret
	{
		private bool EquipGuidIdHasVal = false;
		public long _EquipGuidId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long EquipGuidId
		{
			get { return _EquipGuidId; }
			set { _EquipGuidId = value;EquipGuidIdHasVal = true; }
		}
		public bool EquipGuidIdSpecified
		{
			get { return (this.EquipGuidId != null && EquipGuidIdHasVal); }
		}

		private bool EquipExAttrValueAndTypeHasVal = false;
		/// <summary>
		/// Sent and read as a single int; this class neither splits nor checks it.
		/// </summary>
		public int _EquipExAttrValueAndType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int EquipExAttrValueAndType
		{
			get { return _EquipExAttrValueAndType; }
			set { _EquipExAttrValueAndType = value;EquipExAttrValueAndTypeHasVal = true; }
		}
		public bool EquipExAttrValueAndTypeSpecified
		{
			get { return (this.EquipExAttrValueAndType != null && EquipExAttrValueAndTypeHasVal); }
		}

		private bool ExAttrQualityHasVal = false;
		public int _ExAttrQuality;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int ExAttrQuality
		{
			get { return _ExAttrQuality; }
			set { _ExAttrQuality = value;ExAttrQualityHasVal = true; }
		}
		public bool ExAttrQualitySpecified
		{
			get { return (this.ExAttrQuality != null && ExAttrQualityHasVal); }
		}

		/// <summary>
		/// Starts false and turns true on the first Succ assignment, including the one protobuf-net
		/// makes while decoding.
		/// </summary>
		private bool SuccHasVal = false;
		public bool _Succ;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public bool Succ
		{
			get { return _Succ; }
			set { _Succ = value;SuccHasVal = true; }
		}
		public bool SuccSpecified
		{
			get { return (this.Succ != null && SuccHasVal); }
		}

	}
}
