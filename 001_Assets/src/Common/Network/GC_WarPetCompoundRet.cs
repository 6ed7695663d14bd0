/*
 * Message body with one repeated int field, ItemIdList, which starts as an empty list.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace Shark
{
	[Message(1503)]
	[ProtoContract]
	public class GC_WarPetCompoundRet
	{
		[ProtoMember(1, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> ItemIdList = new List<int>();
	}
}
