/*
 * Carries three ints, two bools and another int as protobuf-net fields 1 to 6 of message number
 * 218. Each property writes its public backing field and raises a private flag that the matching
 * Specified property returns. All six are marked required, so protobuf-net writes false and 0
 * values instead of dropping them, and the receiver gets every field.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)218)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EquipHandMade_Ask
	{
		private bool EquipIdHasVal = false;
		public int _EquipId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int EquipId
		{
			get { return _EquipId; }
			set { _EquipId = value;EquipIdHasVal = true; }
		}
		public bool EquipIdSpecified
		{
			get { return (this.EquipId != null && EquipIdHasVal); }
		}

		private bool MadeMatialItemHasVal = false;
		public int _MadeMatialItem;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MadeMatialItem
		{
			get { return _MadeMatialItem; }
			set { _MadeMatialItem = value;MadeMatialItemHasVal = true; }
		}
		public bool MadeMatialItemSpecified
		{
			get { return (this.MadeMatialItem != null && MadeMatialItemHasVal); }
		}

		private bool MadeGrainItemHasVal = false;
		public int _MadeGrainItem;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int MadeGrainItem
		{
			get { return _MadeGrainItem; }
			set { _MadeGrainItem = value;MadeGrainItemHasVal = true; }
		}
		public bool MadeGrainItemSpecified
		{
			get { return (this.MadeGrainItem != null && MadeGrainItemHasVal); }
		}

		private bool HaveStrengthenItemHasVal = false;
		/// <summary>
		/// A bool defaults to false, so without IsRequired a false here could be left off the wire;
		/// with it, false is still written.
		/// </summary>
		public bool _HaveStrengthenItem;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public bool HaveStrengthenItem
		{
			get { return _HaveStrengthenItem; }
			set { _HaveStrengthenItem = value;HaveStrengthenItemHasVal = true; }
		}
		public bool HaveStrengthenItemSpecified
		{
			get { return (this.HaveStrengthenItem != null && HaveStrengthenItemHasVal); }
		}

		private bool HaveLockItemHasVal = false;
		public bool _HaveLockItem;
		/// <summary>
		/// Field number 5 is this member's identity on the wire; renumbering it breaks decoding
		/// against any peer that still uses 5.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public bool HaveLockItem
		{
			get { return _HaveLockItem; }
			set { _HaveLockItem = value;HaveLockItemHasVal = true; }
		}
		public bool HaveLockItemSpecified
		{
			get { return (this.HaveLockItem != null && HaveLockItemHasVal); }
		}

		/// <summary>
		/// Raised only by the LockType setter; assigning _LockType directly leaves it false.
		/// </summary>
		private bool LockTypeHasVal = false;
		public int _LockType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int LockType
		{
			get { return _LockType; }
			set { _LockType = value;LockTypeHasVal = true; }
		}
		public bool LockTypeSpecified
		{
			get { return (this.LockType != null && LockTypeHasVal); }
		}

	}
}
