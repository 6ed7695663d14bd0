/*
 * Message body with one optional long TargetGuid. If it is left unassigned, it is omitted and
 * reads as zero on the receiving side.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1490)]
	[ProtoContract]
	public class CG_ZhanJiaLadderData
	{
		private bool TargetGuidHasVal = false;
		public long _TargetGuid;
		[ProtoMember(1, IsRequired = false)]
		public long TargetGuid
		{
			get { return _TargetGuid; }
			set { _TargetGuid = value;TargetGuidHasVal = true; }
		}
		public bool TargetGuidSpecified { get { long __dummy = this.TargetGuid;return TargetGuidHasVal; } }
	}
}
