/*
 * Request message with no fields, so an instance carries nothing beyond its type.
 */
using ProtoBuf;

namespace Shark
{
	[Message(985)]
	[ProtoContract]
	public class CG_GuildZhaoJi_Ask
	{
		
	}
	
}
