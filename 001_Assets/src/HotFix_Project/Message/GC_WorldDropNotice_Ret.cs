/*
 * Message number 808, shaped like GC_DropNotice_Ret: two repeated DropItemNotice lists, TopList in
 * tag 1 and CommonList in tag 2, both starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)808)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_WorldDropNotice_Ret
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.DropItemNotice")]
		public List<DropItemNotice> TopList = new List<DropItemNotice>();

		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.DropItemNotice")]
		public List<DropItemNotice> CommonList = new List<DropItemNotice>();

	}

}
