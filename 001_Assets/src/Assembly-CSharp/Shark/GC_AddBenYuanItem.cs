/*
 * Message carrying a list of SMDBenYuanItemUnit entries, initialized empty rather than null.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(981)]
	[ProtoContract]
	public class GC_AddBenYuanItem
	{
		
		[ProtoMember(1, TypeName = "Shark.SMDBenYuanItemUnit")]
		public List<SMDBenYuanItemUnit> EquipList = new List<SMDBenYuanItemUnit>();
		
	}
	
}
