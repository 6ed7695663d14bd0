using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// Asks to join a team, by the guid of one of its members (UserGuid) or by its id (TeamId) (TeamManager.RequestJoinTeam).
	// No file of the tree gives its message id: it takes the next id above GC_UserBecomeLeader's (2231).
	[global::Message(2232)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestJoinTeam_Ask
	{
		public CG_RequestJoinTeam_Ask()
		{
		}

		public long _UserGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"UserGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long UserGuid
		{
			get { return _UserGuid; }
			set
			{
				_UserGuid = value;
				UserGuidHasVal = true;
			}
		}
		public bool UserGuidSpecified
		{
			get { return UserGuidHasVal; }
		}
		internal bool UserGuidHasVal;
		public int _TeamId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TeamId
		{
			get { return _TeamId; }
			set
			{
				_TeamId = value;
				TeamIdHasVal = true;
			}
		}
		public bool TeamIdSpecified
		{
			get { return TeamIdHasVal; }
		}
		internal bool TeamIdHasVal;
	}
}
