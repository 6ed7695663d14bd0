using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// A member asks the leader for the lead (TeamManager.RequestBecomeLeader); the leader gets a GC_UserBecomeLeader.
	// No file of the tree gives its message id: it takes the next id above CG_ChangeMemberPosition_Ask's (2239).
	[global::Message(2240)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestBecomeLeader_Ask
	{
		public CG_RequestBecomeLeader_Ask()
		{
		}
	}
}
