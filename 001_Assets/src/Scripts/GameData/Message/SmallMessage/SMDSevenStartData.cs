/*
 * Protobuf-net message wrapping a repeated SMDSevenStartLevelUpData list at tag 1, which starts
 * empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDSevenStartData
	{
		[global::ProtoBuf.ProtoMember(1, Name=@"SevenStartLevelData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSevenStartLevelUpData")]
		public List<SMDSevenStartLevelUpData> SevenStartLevelData = new List<SMDSevenStartLevelUpData>();
	}
}
