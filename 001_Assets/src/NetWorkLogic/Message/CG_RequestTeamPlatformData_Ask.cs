using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// Asks for the teams that look for members for a target (TeamManager.RequestTeamInfoList).
	// No file of the tree gives its message id: it takes the next id above CG_ChangeTeamTarget_Ask's (2242).
	[global::Message(2243)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestTeamPlatformData_Ask
	{
		public CG_RequestTeamPlatformData_Ask()
		{
		}

		public int _TargetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TargetId
		{
			get { return _TargetId; }
			set
			{
				_TargetId = value;
				TargetIdHasVal = true;
			}
		}
		public bool TargetIdSpecified
		{
			get { return TargetIdHasVal; }
		}
		internal bool TargetIdHasVal;
	}
}
