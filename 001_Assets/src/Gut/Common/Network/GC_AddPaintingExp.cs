/*
 * Message body with one optional int, PaintingExp. If the sender left it out, it reads as zero and
 * reports unspecified.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1500)]
	[ProtoContract]
	public class GC_AddPaintingExp
	{
		private bool PaintingExpHasVal = false;
		public int _PaintingExp;
		[ProtoMember(1, IsRequired = false)]
		public int PaintingExp
		{
			get { return _PaintingExp; }
			set { _PaintingExp = value;PaintingExpHasVal = true; }
		}
		public bool PaintingExpSpecified { get { int __dummy = this.PaintingExp;return PaintingExpHasVal; } }
	}
}
