/*
 * Message body with a required int nType and an optional int nLevelRewardId.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1474)]
	[ProtoContract]
	public class GC_UpdateWanGuPropReward
	{
		private bool nTypeHasVal = false;
		public int _nType;
		[ProtoMember(1, IsRequired = true)]
		public int nType
		{
			get { return _nType; }
			set { _nType = value;nTypeHasVal = true; }
		}
		public bool nTypeSpecified { get { int __dummy = this.nType;return nTypeHasVal; } }
		/// <summary>
		/// Zero reads the same whether nLevelRewardId was assigned or absent, so
		/// nLevelRewardIdSpecified is the only sign that it is present.
		/// </summary>
		private bool nLevelRewardIdHasVal = false;
		public int _nLevelRewardId;
		[ProtoMember(2, IsRequired = false)]
		public int nLevelRewardId
		{
			get { return _nLevelRewardId; }
			set { _nLevelRewardId = value;nLevelRewardIdHasVal = true; }
		}
		public bool nLevelRewardIdSpecified { get { int __dummy = this.nLevelRewardId;return nLevelRewardIdHasVal; } }
	}
}
