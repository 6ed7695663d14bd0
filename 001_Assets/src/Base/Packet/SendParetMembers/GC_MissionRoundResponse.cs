/*
 * Carries two ints as required protobuf-net fields 1 and 2 of message number 212. Each int is
 * paired with a flag that its setter raises and its Specified property reports.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)212)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_MissionRoundResponse
	{
		private bool RoundConfigIdHasVal = false;
		public int _RoundConfigId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RoundConfigId
		{
			get { return _RoundConfigId; }
			set { _RoundConfigId = value;RoundConfigIdHasVal = true; }
		}
		public bool RoundConfigIdSpecified
		{
			get { return (this.RoundConfigId != null && RoundConfigIdHasVal); }
		}

		/// <summary>
		/// Stays false on an instance built in code until ResponseId is assigned through the
		/// property.
		/// </summary>
		private bool ResponseIdHasVal = false;
		public int _ResponseId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ResponseId
		{
			get { return _ResponseId; }
			set { _ResponseId = value;ResponseIdHasVal = true; }
		}
		public bool ResponseIdSpecified
		{
			get { return (this.ResponseId != null && ResponseIdHasVal); }
		}

	}
}
