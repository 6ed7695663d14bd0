/*
 * Defines a plain record of one order: its id, channel type and channel parameters, all set by the
 * constructor.
 */
namespace VelvomexGame.GameManager
{
	/// <summary>
	/// 引擎侧的支付记录：一笔已下单、等服务器确认的支付
	/// </summary>
	public class BillingManager
	{
		public class BillingUnit
		{
			public long OrderId;
			public int ChannelType;
			public string ChannelParams;

			public BillingUnit(long orderId, int channelType, string channelParams)
			{
				OrderId = orderId;
				ChannelType = channelType;
				ChannelParams = channelParams;
			}
		}
	}
}
