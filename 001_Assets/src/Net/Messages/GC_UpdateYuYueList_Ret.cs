/*
 * Message 2282 holds one repeated list of SMDMarryInfo records, vInfo. The list starts empty and
 * has no presence flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 婚礼预约列表
	[global::MessageAttribute((ushort)2282)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UpdateYuYueList_Ret
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDMarryInfo")]
		public List<SMDMarryInfo> vInfo = new List<SMDMarryInfo>();
	}
}
