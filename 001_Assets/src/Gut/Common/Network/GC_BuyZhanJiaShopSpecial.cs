/*
 * Message body with the same two fields and numbers as GC_BuyZhanJiaJingXiShop: bool Issuccess at
 * 1 and int ItemId at 2.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1486)]
	[ProtoContract]
	public class GC_BuyZhanJiaShopSpecial
	{
		private bool IssuccessHasVal = false;
		public bool _Issuccess;
		[ProtoMember(1, IsRequired = true)]
		public bool Issuccess
		{
			get { return _Issuccess; }
			set { _Issuccess = value;IssuccessHasVal = true; }
		}
		public bool IssuccessSpecified { get { bool __dummy = this.Issuccess;return IssuccessHasVal; } }
		/// <summary>
		/// Field numbers are the wire identity, so renumbering breaks decoding by any peer built
		/// against the old numbers.
		/// </summary>
		private bool ItemIdHasVal = false;
		public int _ItemId;
		[ProtoMember(2, IsRequired = true)]
		public int ItemId
		{
			get { return _ItemId; }
			set { _ItemId = value;ItemIdHasVal = true; }
		}
		public bool ItemIdSpecified { get { int __dummy = this.ItemId;return ItemIdHasVal; } }
	}
}
