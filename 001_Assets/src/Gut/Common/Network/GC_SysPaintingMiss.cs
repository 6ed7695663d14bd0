/*
 * Message body with one repeated list of nested SMDPaintingRewData entries, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace Shark
{
	[Message(1497)]
	[ProtoContract]
	public class GC_SysPaintingMiss
	{
		[ProtoMember(1, TypeName = "Shark.SMDPaintingRewData", DataFormat = DataFormat.Default)]
		public List<SMDPaintingRewData> PaintingRewDataList = new List<SMDPaintingRewData>();
	}
}
