/*
 * Message number 794 carrying one required int, price, in protobuf tag 1; priceSpecified is true
 * only after the price setter has run.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)794)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_Recharge_Ask
	{
		private bool priceHasVal;
		public int _price;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int price
		{
			get {return _price;}
			set {_price = value;
			priceHasVal = true;}
		}
		public bool priceSpecified { get {_ = price; return priceHasVal;} }
	}

}
