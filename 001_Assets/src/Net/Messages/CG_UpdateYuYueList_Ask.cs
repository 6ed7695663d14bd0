using ProtoBuf;

namespace Shark
{
	// 请求婚礼预约列表
	[global::MessageAttribute((ushort)2290)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_UpdateYuYueList_Ask
	{
	}
}
