using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// Invites a player into the team (TeamManager.RequestInvitePlayer), with the team target the invitation is for (-1: none).
	// No file of the tree gives its message id: it takes the next id above CG_DismissTeam_Ask's (2235).
	[global::Message(2236)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_InviteJoinTeam_Ask
	{
		public CG_InviteJoinTeam_Ask()
		{
		}

		public long _InviteeGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"InviteeGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long InviteeGuid
		{
			get { return _InviteeGuid; }
			set
			{
				_InviteeGuid = value;
				InviteeGuidHasVal = true;
			}
		}
		public bool InviteeGuidSpecified
		{
			get { return InviteeGuidHasVal; }
		}
		internal bool InviteeGuidHasVal;
		public string _InviteeName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"InviteeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string InviteeName
		{
			get { return _InviteeName; }
			set
			{
				_InviteeName = value;
				InviteeNameHasVal = true;
			}
		}
		public bool InviteeNameSpecified
		{
			get { return InviteeNameHasVal; }
		}
		internal bool InviteeNameHasVal;
		public int _InviteeTargetid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"InviteeTargetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int InviteeTargetid
		{
			get { return _InviteeTargetid; }
			set
			{
				_InviteeTargetid = value;
				InviteeTargetidHasVal = true;
			}
		}
		public bool InviteeTargetidSpecified
		{
			get { return InviteeTargetidHasVal; }
		}
		internal bool InviteeTargetidHasVal;
	}
}
