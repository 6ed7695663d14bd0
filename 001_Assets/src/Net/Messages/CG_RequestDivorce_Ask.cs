using ProtoBuf;

namespace Shark
{
	// 请求协议离婚
	[global::MessageAttribute((ushort)2292)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestDivorce_Ask
	{
	}
}
