/*
 * Message 2264 names the new leader by a long guid and lists member guids as repeated field 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 队长变更
	[global::MessageAttribute((ushort)2264)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_LeaderChange
	{
		private bool LeaderGuidHasVal;
		public long _LeaderGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long LeaderGuid
		{
			get {return _LeaderGuid;}
			set {_LeaderGuid = value;
			LeaderGuidHasVal = true;}
		}
		public bool LeaderGuidSpecified { get {_ = LeaderGuid; return LeaderGuidHasVal;} }

		/// <summary>
		/// MemberList has no presence flag and starts empty rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
		public List<long> MemberList = new List<long>();
	}
}
