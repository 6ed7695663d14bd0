using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// The leader hands the lead to another member (TeamManager.RequestAppointLeader).
	// No file of the tree gives its message id: it takes the next id above CG_InviteJoinTeam_Ret's (2237).
	[global::Message(2238)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_AppointLeader_Ask
	{
		public CG_AppointLeader_Ask()
		{
		}

		public long _NewLeaderGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"NewLeaderGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long NewLeaderGuid
		{
			get { return _NewLeaderGuid; }
			set
			{
				_NewLeaderGuid = value;
				NewLeaderGuidHasVal = true;
			}
		}
		public bool NewLeaderGuidSpecified
		{
			get { return NewLeaderGuidHasVal; }
		}
		internal bool NewLeaderGuidHasVal;
	}
}
