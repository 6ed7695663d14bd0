/*
 * Message body with two optional long guids, WarPetGuid and EquipGuid. Each is emitted only after
 * its setter runs.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1505)]
	[ProtoContract]
	public class CG_WearWarPetEquip
	{
		/// <summary>
		/// Flag for WarPetGuid. A guid of zero assigned through the setter is still sent, but one
		/// that was never assigned is not.
		/// </summary>
		private bool WarPetGuidHasVal = false;
		public long _WarPetGuid;
		[ProtoMember(1, IsRequired = false)]
		public long WarPetGuid
		{
			get { return _WarPetGuid; }
			set { _WarPetGuid = value;WarPetGuidHasVal = true; }
		}
		public bool WarPetGuidSpecified { get { long __dummy = this.WarPetGuid;return WarPetGuidHasVal; } }
		private bool EquipGuidHasVal = false;
		public long _EquipGuid;
		[ProtoMember(2, IsRequired = false)]
		public long EquipGuid
		{
			get { return _EquipGuid; }
			set { _EquipGuid = value;EquipGuidHasVal = true; }
		}
		public bool EquipGuidSpecified { get { long __dummy = this.EquipGuid;return EquipGuidHasVal; } }
	}
}
