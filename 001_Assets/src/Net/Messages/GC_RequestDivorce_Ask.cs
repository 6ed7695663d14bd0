/*
 * Message 2270 carries one required string name. RequestUserNameSpecified is false while the
 * string is null, even after a setter call.
 */
using ProtoBuf;

namespace Shark
{
	// 对方请求离婚
	[global::MessageAttribute((ushort)2270)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RequestDivorce_Ask
	{
		private bool RequestUserNameHasVal;
		public string _RequestUserName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string RequestUserName
		{
			get {return _RequestUserName;}
			set {_RequestUserName = value;
			RequestUserNameHasVal = true;}
		}
		public bool RequestUserNameSpecified { get {return RequestUserName != null && RequestUserNameHasVal;} }
	}
}
