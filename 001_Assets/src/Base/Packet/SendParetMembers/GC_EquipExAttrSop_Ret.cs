/*
 * Carries a long, a list of SMDEquipExAttr, a bool and an int as protobuf-net fields 1 to 4 of
 * message number 215. The scalar fields use the setter-and-flag pattern. The list has no flag and
 * is created empty with each instance.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)215)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_EquipExAttrSop_Ret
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
		/// protobuf-net appends decoded items to this existing list, so decoding into a reused
		/// instance adds to any entries already present; an empty list writes nothing for field 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDEquipExAttr")]
		public System.Collections.Generic.List<SMDEquipExAttr> EquipExAttrList = new System.Collections.Generic.List<SMDEquipExAttr>();

		private bool SuccHasVal = false;
		public bool _Succ;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public bool Succ
		{
			get { return _Succ; }
			set { _Succ = value;SuccHasVal = true; }
		}
		public bool SuccSpecified
		{
			get { return (this.Succ != null && SuccHasVal); }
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
