/*
 * Carries one int as required protobuf-net field 1 of message number 227, with ResultSpecified
 * turning true once the Result setter has run.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)227)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_EnterGuildScene_Ret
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

	}
}
