/*
 * Protobuf-net message with a required long LeaderGuid and a repeated TeamMemberInfo list that
 * starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(513)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ZhuQueTeamInfo
	{
		public long _LeaderGuid;
		private bool LeaderGuidHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long LeaderGuid
		{
			get { return _LeaderGuid; } 
			set { _LeaderGuid = value; LeaderGuidHasVal = true; } 
		}
		public bool LeaderGuidSpecified { get { var value = LeaderGuid; return LeaderGuidHasVal; } }
		/// <summary>
		/// The list has no presence flag, so zero members and an omitted list decode the same way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.TeamMemberInfo")]
		public List<TeamMemberInfo> TeamMemDataList = new List<TeamMemberInfo>();
	}
}
