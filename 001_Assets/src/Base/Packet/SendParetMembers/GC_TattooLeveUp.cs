/*
 * Carries one int as required protobuf-net field 1 of message number 220; TattooLevelSpecified
 * turns true once the TattooLevel setter has run.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)220)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TattooLeveUp
	{
		private bool TattooLevelHasVal = false;
		public int _TattooLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int TattooLevel
		{
			get { return _TattooLevel; }
			set { _TattooLevel = value;TattooLevelHasVal = true; }
		}
		public bool TattooLevelSpecified
		{
			get { return (this.TattooLevel != null && TattooLevelHasVal); }
		}

	}
}
