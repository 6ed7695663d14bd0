/*
 * Message body holding one required int ShopId, which reports present only once its setter has
 * stored a value.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1479)]
	[ProtoContract]
	public class GC_ZhanJiaShopPush
	{
		private bool ShopIdHasVal = false;
		public int _ShopId;
		[ProtoMember(1, IsRequired = true)]
		public int ShopId
		{
			get { return _ShopId; }
			set { _ShopId = value;ShopIdHasVal = true; }
		}
		public bool ShopIdSpecified { get { int __dummy = this.ShopId;return ShopIdHasVal; } }
	}
}
