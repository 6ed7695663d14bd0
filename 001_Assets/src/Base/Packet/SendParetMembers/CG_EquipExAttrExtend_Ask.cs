/*
 * Carries a single long as required protobuf-net field 1 of message number 221;
 * EquipGuidIdSpecified turns true once the setter has run, including during decoding.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)221)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EquipExAttrExtend_Ask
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

	}
}
