/*
 * Message with no fields; an instance carries nothing but its type.
 */
using ProtoBuf;

namespace Shark
{
	[Message(961)]
	[ProtoContract]
	public class GC_WorldCupMatchChange
	{
		
	}
	
}
