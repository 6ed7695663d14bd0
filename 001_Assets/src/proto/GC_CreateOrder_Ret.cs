/*
 * Protobuf-net message with a required long OrderId and a required int ProductId.
 * CG_BillingCallback_Ask also carries a long OrderId as its field 1.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(533)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_CreateOrder_Ret
	{
		/// <summary>
		/// Assigning _OrderId directly bypasses the flag, so OrderIdSpecified would stay false.
		/// </summary>
		public long _OrderId;
		private bool OrderIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long OrderId
		{
			get { return _OrderId; } 
			set { _OrderId = value; OrderIdHasVal = true; } 
		}
		public bool OrderIdSpecified { get { var value = OrderId; return OrderIdHasVal; } }
		public int _ProductId;
		private bool ProductIdHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ProductId
		{
			get { return _ProductId; } 
			set { _ProductId = value; ProductIdHasVal = true; } 
		}
		public bool ProductIdSpecified { get { var value = ProductId; return ProductIdHasVal; } }
	}
}
