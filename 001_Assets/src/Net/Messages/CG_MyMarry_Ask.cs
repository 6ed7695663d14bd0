/*
 * Proposal request carrying a marry type and the other player's Guid; each Specified property
 * reports whether its setter has been called since construction.
 */
using ProtoBuf;

namespace Shark
{
	// 求婚
	[global::MessageAttribute((ushort)2294)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_MyMarry_Ask
	{
		private bool MarryTypeHasVal;
		public int _MarryType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MarryType
		{
			get {return _MarryType;}
			set {_MarryType = value;
			MarryTypeHasVal = true;}
		}
		public bool MarryTypeSpecified { get {_ = MarryType; return MarryTypeHasVal;} }

		/// <summary>
		/// A Guid of 0 assigned through the setter still counts as specified.
		/// </summary>
		private bool OtherGuidHasVal;
		public long _OtherGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long OtherGuid
		{
			get {return _OtherGuid;}
			set {_OtherGuid = value;
			OtherGuidHasVal = true;}
		}
		public bool OtherGuidSpecified { get {_ = OtherGuid; return OtherGuidHasVal;} }
	}
}
