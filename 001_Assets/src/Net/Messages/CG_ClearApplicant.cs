using ProtoBuf;

namespace Shark
{
	// 清空入队申请
	[global::MessageAttribute((ushort)2299)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ClearApplicant
	{
	}
}
