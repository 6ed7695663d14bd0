/*
 * Empty message 579 with no fields, so it serializes to zero bytes.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(579)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_FleeBugPostition
	{
	}
}
