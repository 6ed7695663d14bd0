using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// 公平竞技场PK结束   (广播)
	/// </summary>
	[global::MessageAttribute((ushort)1801)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ArenaPKEnd_Ret 
	{


	}
}
