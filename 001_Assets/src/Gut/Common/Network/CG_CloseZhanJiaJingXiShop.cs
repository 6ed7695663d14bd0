/*
 * Fieldless message body that encodes to zero bytes, so only its type carries meaning.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1489)]
	[ProtoContract]
	public class CG_CloseZhanJiaJingXiShop
	{
	}
}
