/*
 * Message number 806 wrapping one required nested ChatShowEquip in tag 1; EquipSpecified is false
 * while Equip is null, even after the setter ran.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)806)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_LookNoticeEquip_Ret
	{
		private bool EquipHasVal;
		public ChatShowEquip _Equip;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public ChatShowEquip Equip
		{
			get {return _Equip;}
			set {_Equip = value;
			EquipHasVal = true;}
		}
		public bool EquipSpecified { get {return Equip != null && EquipHasVal;} }

	}

}
