/*
 * Message number 796 holding one required int, MissionId, in protobuf tag 1; MissionIdSpecified
 * turns true once the setter runs and never turns back.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)796)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetRoundMissionReward_Ask
	{
		private bool MissionIdHasVal;
		public int _MissionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MissionId
		{
			get {return _MissionId;}
			set {_MissionId = value;
			MissionIdHasVal = true;}
		}
		public bool MissionIdSpecified { get {_ = MissionId; return MissionIdHasVal;} }

	}

}
