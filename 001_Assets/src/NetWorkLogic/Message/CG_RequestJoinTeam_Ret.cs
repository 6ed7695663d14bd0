using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// The leader's answer to a player who asked to join (TeamManager.ReturnRequestJoin): IsRefuse set when refused.
	// No file of the tree gives its message id: it takes the next id above CG_RequestJoinTeam_Ask's (2232).
	[global::Message(2233)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestJoinTeam_Ret
	{
		public CG_RequestJoinTeam_Ret()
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
		public bool _IsRefuse;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsRefuse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsRefuse
		{
			get { return _IsRefuse; }
			set
			{
				_IsRefuse = value;
				IsRefuseHasVal = true;
			}
		}
		public bool IsRefuseSpecified
		{
			get { return IsRefuseHasVal; }
		}
		internal bool IsRefuseHasVal;
	}
}
