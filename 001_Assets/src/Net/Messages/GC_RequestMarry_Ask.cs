/*
 * Message 2272 carries a requester's name as a string and an int request type, both as required
 * fields.
 */
using ProtoBuf;

namespace Shark
{
	// 对方求婚
	[global::MessageAttribute((ushort)2272)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RequestMarry_Ask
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
		/// <summary>
		/// For the string, Specified needs both a setter call and a non-null value. For the int at
		/// tag 2, only the setter call matters.
		/// </summary>
		public bool RequestUserNameSpecified { get {return RequestUserName != null && RequestUserNameHasVal;} }

		private bool RequestMarryTypeHasVal;
		public int _RequestMarryType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int RequestMarryType
		{
			get {return _RequestMarryType;}
			set {_RequestMarryType = value;
			RequestMarryTypeHasVal = true;}
		}
		public bool RequestMarryTypeSpecified { get {_ = RequestMarryType; return RequestMarryTypeHasVal;} }
	}
}
