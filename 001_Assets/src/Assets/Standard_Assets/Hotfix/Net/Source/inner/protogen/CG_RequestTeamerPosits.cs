/*
 * An empty message under number 490; it serializes to a payload of zero bytes.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)490)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestTeamerPosits
	{
	}
}
