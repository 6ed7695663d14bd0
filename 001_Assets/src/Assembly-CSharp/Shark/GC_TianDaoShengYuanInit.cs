/*
 * Message with no fields, so an instance carries nothing beyond its type.
 */
using ProtoBuf;

namespace Shark
{
	[Message(965)]
	[ProtoContract]
	public class GC_TianDaoShengYuanInit
	{
		
	}
	
}
