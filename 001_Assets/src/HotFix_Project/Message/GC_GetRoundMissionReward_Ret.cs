/*
 * Message number 797 carrying two required ints, Reward in tag 1 and RoundConfigId in tag 2, each
 * flagged as specified once its setter runs.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)797)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GetRoundMissionReward_Ret
	{
		private bool RewardHasVal;
		public int _Reward;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Reward
		{
			get {return _Reward;}
			set {_Reward = value;
			RewardHasVal = true;}
		}
		public bool RewardSpecified { get {_ = Reward; return RewardHasVal;} }

		/// <summary>
		/// As a varint field, tag 2 is written with the key byte 0x10, which is 2 shifted left by 3
		/// combined with wire type 0.
		/// </summary>
		private bool RoundConfigIdHasVal;
		public int _RoundConfigId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int RoundConfigId
		{
			get {return _RoundConfigId;}
			set {_RoundConfigId = value;
			RoundConfigIdHasVal = true;}
		}
		public bool RoundConfigIdSpecified { get {_ = RoundConfigId; return RoundConfigIdHasVal;} }

	}

}
