using ProtoBuf;

namespace Shark
{
	// 境界提升
	[global::MessageAttribute((ushort)2288)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RealmPromote_Ask
	{
	}
}
