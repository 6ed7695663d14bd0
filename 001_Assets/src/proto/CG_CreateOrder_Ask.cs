/*
 * Protobuf-net contract with a required ProductId and a required ChannelType. GC_CreateOrder_Ret
 * in this set carries ProductId too, together with an OrderId.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(532)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_CreateOrder_Ask
	{
		/// <summary>
		/// Writing _ProductId directly skips the setter, so ProductIdSpecified would stay false.
		/// </summary>
		public int _ProductId;
		private bool ProductIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ProductId
		{
			get { return _ProductId; } 
			set { _ProductId = value; ProductIdHasVal = true; } 
		}
		public bool ProductIdSpecified { get { var value = ProductId; return ProductIdHasVal; } }
		public int _ChannelType;
		private bool ChannelTypeHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ChannelType
		{
			get { return _ChannelType; } 
			set { _ChannelType = value; ChannelTypeHasVal = true; } 
		}
		public bool ChannelTypeSpecified { get { var value = ChannelType; return ChannelTypeHasVal; } }
	}
}
