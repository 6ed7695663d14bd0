/*
 * Message body carrying one required int ItemId. ItemIdSpecified stays false until the property
 * setter runs, even for the value zero.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1478)]
	[ProtoContract]
	public class CG_BuyZhanJiaShop
	{
		private bool ItemIdHasVal = false;
		public int _ItemId;
		[ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get { return _ItemId; }
			set { _ItemId = value;ItemIdHasVal = true; }
		}
		public bool ItemIdSpecified { get { int __dummy = this.ItemId;return ItemIdHasVal; } }
	}
}
