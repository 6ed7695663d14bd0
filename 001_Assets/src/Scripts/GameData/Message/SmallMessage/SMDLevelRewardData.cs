/*
 * Protobuf message whose field 1 is a list of SMDLvRewardPlayerData entries, created empty rather
 * than null.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1929)]
	[ProtoContract()]
	public class SMDLevelRewardData
	{
		[ProtoMember(1, TypeName = "Shark.SMDLvRewardPlayerData")]
		public List<SMDLvRewardPlayerData> LvRewardPlayerData = new List<SMDLvRewardPlayerData>();
	}
}
