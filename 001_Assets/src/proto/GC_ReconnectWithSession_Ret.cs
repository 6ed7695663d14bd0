/*
 * Protobuf-net message with one required int named result (lowercase). resultSpecified turns true
 * once the setter runs, even when the value is 0.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(528)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ReconnectWithSession_Ret
	{
		public int _result;
		private bool resultHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int result
		{
			get { return _result; } 
			set { _result = value; resultHasVal = true; } 
		}
		public bool resultSpecified { get { var value = result; return resultHasVal; } }
	}
}
