/*
 * Protobuf-net request carrying an order id, a channel type and a channel parameter string, all
 * three marked required. Each property setter records that a value was assigned, and the matching
 * Specified property reports that record.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(534)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BillingCallback_Ask
	{
		public long _OrderId;
		private bool OrderIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long OrderId
		{
			get { return _OrderId; } 
			set { _OrderId = value; OrderIdHasVal = true; } 
		}
		/// <summary>
		/// Setting OrderId to 0 still makes this true; only an instance whose setter never ran
		/// reports false.
		/// </summary>
		public bool OrderIdSpecified { get { var value = OrderId; return OrderIdHasVal; } }
		public int _ChannelType;
		private bool ChannelTypeHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ChannelType
		{
			get { return _ChannelType; } 
			set { _ChannelType = value; ChannelTypeHasVal = true; } 
		}
		public bool ChannelTypeSpecified { get { var value = ChannelType; return ChannelTypeHasVal; } }
		public string _ChannelParams;
		private bool ChannelParamsHasVal = false;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string ChannelParams
		{
			get { return _ChannelParams; } 
			set { _ChannelParams = value; ChannelParamsHasVal = true; } 
		}
		/// <summary>
		/// A null string counts as unspecified even after assignment, because both the flag and the
		/// non-null check must pass.
		/// </summary>
		public bool ChannelParamsSpecified { get { var value = ChannelParams; return ChannelParams != null && ChannelParamsHasVal; } }
	}
}
