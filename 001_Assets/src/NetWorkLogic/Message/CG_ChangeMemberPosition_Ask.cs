using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// Moves a member to another seat of the team (TeamManager.RequestChangeMemberPos).
	// No file of the tree gives its message id: it takes the next id above CG_AppointLeader_Ask's (2238).
	[global::Message(2239)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChangeMemberPosition_Ask
	{
		public CG_ChangeMemberPosition_Ask()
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
		public int _Position;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Position
		{
			get { return _Position; }
			set
			{
				_Position = value;
				PositionHasVal = true;
			}
		}
		public bool PositionSpecified
		{
			get { return PositionHasVal; }
		}
		internal bool PositionHasVal;
	}
}
