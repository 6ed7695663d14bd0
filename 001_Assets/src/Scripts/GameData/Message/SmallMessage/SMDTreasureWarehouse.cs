/*
 * Protobuf message holding two optional nested items: an SMDComItem at tag 1 and an SMDEquipItem
 * at tag 2.
 */
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// 寄存仓库消息
	/// </summary>
	[global::MessageAttribute(1939)]
	[ProtoContract()]
	public class SMDTreasureWarehouse
	{
		[ProtoMember(1, IsRequired = false)]
		public SMDComItem ComItem
		{
			get
			{
				return _ComItem;
			}
			set
			{
				_ComItem = value;
				ComItemHasVal = true;
			}
		}
		/// <summary>
		/// Specified only when ComItem is non-null and was assigned through the setter;
		/// EquipItemSpecified works the same way for tag 2.
		/// </summary>
		public bool ComItemSpecified
		{
			get
			{
				return ComItem != null && ComItemHasVal;
			}
		}
		private bool ComItemHasVal;
		public SMDComItem _ComItem;
		[ProtoMember(2, IsRequired = false)]
		public SMDEquipItem EquipItem
		{
			get
			{
				return _EquipItem;
			}
			set
			{
				_EquipItem = value;
				EquipItemHasVal = true;
			}
		}
		public bool EquipItemSpecified
		{
			get
			{
				return EquipItem != null && EquipItemHasVal;
			}
		}
		private bool EquipItemHasVal;
		public SMDEquipItem _EquipItem;
	}
}
