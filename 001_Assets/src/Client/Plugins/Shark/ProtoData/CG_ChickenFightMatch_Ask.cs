/*
 * Empty message with no fields; only its id 1360 is sent.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1360)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChickenFightMatch_Ask
	{
	}

}
