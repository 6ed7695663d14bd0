/*
 * Message carrying a list of long item guids, starting empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(982)]
	[ProtoContract]
	public class GC_DeleteBenYuanItem
	{
		
		[ProtoMember(1, TypeName = "Shark.long")]
		public List<long> ItemGuid = new List<long>();
		
	}
	
}
