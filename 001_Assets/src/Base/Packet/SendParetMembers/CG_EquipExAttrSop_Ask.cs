/*
 * Carries one long and three ints as protobuf-net fields 1 to 4 of message number 214, each kept
 * in a public backing field beside a private flag. Every field is marked required, so protobuf-net
 * writes it even when it is 0. A decoded copy therefore gets each setter called and each Specified
 * property true.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)214)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EquipExAttrSop_Ask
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

		private bool SopCountHasVal = false;
		public int _SopCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int SopCount
		{
			get { return _SopCount; }
			set { _SopCount = value;SopCountHasVal = true; }
		}
		public bool SopCountSpecified
		{
			get { return (this.SopCount != null && SopCountHasVal); }
		}

		private bool LockNumHasVal = false;
		public int _LockNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int LockNum
		{
			get { return _LockNum; }
			set { _LockNum = value;LockNumHasVal = true; }
		}
		public bool LockNumSpecified
		{
			// True only after LockNum has been assigned at least once through its property; a
			// fresh instance reports false.
			get { return (this.LockNum != null && LockNumHasVal); }
		}

		private bool SopTypeHasVal = false;
		public int _SopType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int SopType
		{
			get { return _SopType; }
			set { _SopType = value;SopTypeHasVal = true; }
		}
		public bool SopTypeSpecified
		{
			get { return (this.SopType != null && SopTypeHasVal); }
		}

	}
}
