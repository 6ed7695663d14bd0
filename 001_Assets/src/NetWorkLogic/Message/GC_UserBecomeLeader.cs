using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// A team member (UserGuid) asks the leader to hand him the lead (TeamManager.ShowBecomeLeaderBoard).
	// No file of the tree gives its message id: it takes the next id above GC_TeamInvite's (2230).
	[global::Message(2231)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UserBecomeLeader
	{
		public GC_UserBecomeLeader()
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
	}
}
