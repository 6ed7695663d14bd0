/*
 * Message body wrapping one optional nested SMDWarPetEquipData. EquipDataSpecified needs both an
 * assignment and a non-null value.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1504)]
	[ProtoContract]
	public class GC_AddWarPetEquip
	{
		private bool EquipDataHasVal = false;
		public SMDWarPetEquipData _EquipData;
		[ProtoMember(1, IsRequired = false)]
		public SMDWarPetEquipData EquipData
		{
			get { return _EquipData; }
			set { _EquipData = value;EquipDataHasVal = true; }
		}
		public bool EquipDataSpecified { get { return EquipData != null && EquipDataHasVal;} }
	}
}
