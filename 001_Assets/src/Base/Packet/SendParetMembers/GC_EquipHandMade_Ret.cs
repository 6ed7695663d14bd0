/*
 * Carries an int Result, an int EquipId and a long EquipGuid as required protobuf-net fields 1 to
 * 3 of message number 219.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)219)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_EquipHandMade_Ret
	{
		private bool ResultHasVal = false;
		public int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get { return _Result; }
			set { _Result = value;ResultHasVal = true; }
		}
		public bool ResultSpecified
		{
			get { return (this.Result != null && ResultHasVal); }
		}

		private bool EquipIdHasVal = false;
		public int _EquipId;
		/// <summary>
		/// Shares its name and int type with CG_EquipHandMade_Ask.EquipId, but here it is field 2
		/// rather than 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int EquipId
		{
			get { return _EquipId; }
			set { _EquipId = value;EquipIdHasVal = true; }
		}
		public bool EquipIdSpecified
		{
			get { return (this.EquipId != null && EquipIdHasVal); }
		}

		/// <summary>
		/// Raised by the EquipGuid setter; writing _EquipGuid directly leaves it false.
		/// </summary>
		private bool EquipGuidHasVal = false;
		public long _EquipGuid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long EquipGuid
		{
			get { return _EquipGuid; }
			set { _EquipGuid = value;EquipGuidHasVal = true; }
		}
		public bool EquipGuidSpecified
		{
			get { return (this.EquipGuid != null && EquipGuidHasVal); }
		}

	}
}
