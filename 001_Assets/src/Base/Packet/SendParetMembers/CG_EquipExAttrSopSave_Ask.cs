/*
 * Carries one long and two ints as protobuf-net fields 1 to 3 of message number 216. Each setter
 * stores its value and marks it as set, and the Specified property reports that mark; the marks
 * start false and are never cleared, so a reused instance keeps earlier fields marked.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)216)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EquipExAttrSopSave_Ask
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

		/// <summary>
		/// Private, so only the ListNameNum setter can raise it.
		/// </summary>
		private bool ListNameNumHasVal = false;
		public int _ListNameNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ListNameNum
		{
			get { return _ListNameNum; }
			set { _ListNameNum = value;ListNameNumHasVal = true; }
		}
		public bool ListNameNumSpecified
		{
			get { return (this.ListNameNum != null && ListNameNumHasVal); }
		}

		private bool SopTypeHasVal = false;
		public int _SopType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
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
