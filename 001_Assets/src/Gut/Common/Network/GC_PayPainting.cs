/*
 * Message body with one optional int, PaintingPayId. The HasVal flag set by its setter, not the
 * value itself, decides whether it is written.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1501)]
	[ProtoContract]
	public class GC_PayPainting
	{
		private bool PaintingPayIdHasVal = false;
		public int _PaintingPayId;
		[ProtoMember(1, IsRequired = false)]
		public int PaintingPayId
		{
			get { return _PaintingPayId; }
			set { _PaintingPayId = value;PaintingPayIdHasVal = true; }
		}
		public bool PaintingPayIdSpecified { get { int __dummy = this.PaintingPayId;return PaintingPayIdHasVal; } }
	}
}
