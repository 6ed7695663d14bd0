/*
 * Carries two ints as protobuf-net fields 1 and 2 of message number 210; only the first is
 * required.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)210)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_DimensionIdChange
	{
		private bool DimensionIdHasVal = false;
		public int _DimensionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int DimensionId
		{
			get { return _DimensionId; }
			set { _DimensionId = value;DimensionIdHasVal = true; }
		}
		public bool DimensionIdSpecified
		{
			get { return (this.DimensionId != null && DimensionIdHasVal); }
		}

		private bool MissionEventIdHasVal = false;
		public int _MissionEventId;
		/// <summary>
		/// Not required, so protobuf-net may omit this field when it is 0; the receiver's setter
		/// then never runs and MissionEventIdSpecified stays false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int MissionEventId
		{
			get { return _MissionEventId; }
			set { _MissionEventId = value;MissionEventIdHasVal = true; }
		}
		public bool MissionEventIdSpecified
		{
			get { return (this.MissionEventId != null && MissionEventIdHasVal); }
		}

	}
}
