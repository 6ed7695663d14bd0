using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// The leader's answer to a GC_UserBecomeLeader (TeamManager.ReturnBecomeLeader).
	// No file of the tree gives its message id: it takes the next id above CG_RequestBecomeLeader_Ask's (2240).
	[global::Message(2241)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestBecomeLeader_Ret
	{
		public CG_RequestBecomeLeader_Ret()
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
		public bool _Result;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Result
		{
			get { return _Result; }
			set
			{
				_Result = value;
				ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { return ResultHasVal; }
		}
		internal bool ResultHasVal;
	}
}
