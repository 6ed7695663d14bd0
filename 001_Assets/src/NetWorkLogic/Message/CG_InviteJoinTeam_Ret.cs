using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// The answer to a GC_TeamInvite (TeamManager.ReturnInvite): the team, the member who sent it (-1 when the team itself did), agreed or not.
	// No file of the tree gives its message id: it takes the next id above CG_InviteJoinTeam_Ask's (2236).
	[global::Message(2237)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_InviteJoinTeam_Ret
	{
		public CG_InviteJoinTeam_Ret()
		{
		}

		public int _TeamId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		public long _SenderGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SenderGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long SenderGuid
		{
			get { return _SenderGuid; }
			set
			{
				_SenderGuid = value;
				SenderGuidHasVal = true;
			}
		}
		public bool SenderGuidSpecified
		{
			get { return SenderGuidHasVal; }
		}
		internal bool SenderGuidHasVal;
		public bool _InviteResult;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"InviteResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool InviteResult
		{
			get { return _InviteResult; }
			set
			{
				_InviteResult = value;
				InviteResultHasVal = true;
			}
		}
		public bool InviteResultSpecified
		{
			get { return InviteResultHasVal; }
		}
		internal bool InviteResultHasVal;
	}
}
