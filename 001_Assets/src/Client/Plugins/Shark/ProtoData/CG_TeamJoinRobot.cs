/*
 * Message id 1358 with one repeated TeamMemberInfo field at tag 1. The list starts empty, so an
 * untouched message sends no entries.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1358)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_TeamJoinRobot
	{
		[global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.TeamMemberInfo")]
		public global::System.Collections.Generic.List<TeamMemberInfo> TeamMemDataList = new global::System.Collections.Generic.List<TeamMemberInfo>();
	}

}
