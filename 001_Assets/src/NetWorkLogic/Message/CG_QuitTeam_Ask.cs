using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// Takes a player out of the team (TeamManager.RequestQuitTeam): the main player himself, or a member the leader expels.
	// No file of the tree gives its message id: it takes the next id above CG_RequestJoinTeam_Ret's (2233).
	[global::Message(2234)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_QuitTeam_Ask
	{
		public CG_QuitTeam_Ask()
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
