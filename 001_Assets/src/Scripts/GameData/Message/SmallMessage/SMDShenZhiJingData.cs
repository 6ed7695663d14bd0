/*
 * Protobuf-net message holding a repeated SMDShenZhiJingUnit list at tag 1, which starts empty and
 * gets one entry per unit.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenZhiJingData
	{
		[global::ProtoBuf.ProtoMember(1, Name=@"ShenZhiJingUnitList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDShenZhiJingUnit")]
		public List<SMDShenZhiJingUnit> ShenZhiJingUnitList = new List<SMDShenZhiJingUnit>();
	}
}
