using ProtoBuf;

namespace Shark
{
	// 强制离婚
	[global::MessageAttribute((ushort)2296)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ForceDivorce_Ask
	{
	}
}
