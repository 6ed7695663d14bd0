/*
 * Protobuf-net contract with one required int TeamId. GC_ZhuQueTeamInfo in this set carries a
 * leader GUID and a member list.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(512)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ZhuQueTeamInfo
	{
		public int _TeamId;
		private bool TeamIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int TeamId
		{
			get { return _TeamId; } 
			set { _TeamId = value; TeamIdHasVal = true; } 
		}
		public bool TeamIdSpecified { get { var value = TeamId; return TeamIdHasVal; } }
	}
}
