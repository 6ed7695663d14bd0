/*
 * Message body carrying a single optional int ActivityId, which reports as specified only after it
 * is assigned through the property.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1493)]
	[ProtoContract]
	public class GC_PopUpPrompt
	{
		private bool ActivityIdHasVal = false;
		public int _ActivityId;
		[ProtoMember(1, IsRequired = false)]
		public int ActivityId
		{
			get { return _ActivityId; }
			set { _ActivityId = value;ActivityIdHasVal = true; }
		}
		public bool ActivityIdSpecified { get { int __dummy = this.ActivityId;return ActivityIdHasVal; } }
	}
}
