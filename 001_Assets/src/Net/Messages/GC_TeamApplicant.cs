/*
 * Message 2280 holds only a repeated list of team member records, which is empty when none are
 * sent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 入队申请
	[global::MessageAttribute((ushort)2280)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TeamApplicant
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.TeamMemberInfo")]
		public List<TeamMemberInfo> RequestList = new List<TeamMemberInfo>();
	}
}
