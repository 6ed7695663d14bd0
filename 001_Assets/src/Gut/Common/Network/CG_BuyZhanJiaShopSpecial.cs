/*
 * Message body with no fields, so it encodes to an empty payload.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1485)]
	[ProtoContract]
	public class CG_BuyZhanJiaShopSpecial
	{
	}
}
