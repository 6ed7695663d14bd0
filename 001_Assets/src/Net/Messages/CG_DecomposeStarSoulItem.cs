/*
 * Request listing the item guids to decompose; the list starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 分解星魂道具
	[global::MessageAttribute((ushort)2297)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_DecomposeStarSoulItem
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
		public List<long> List = new List<long>();
	}
}
