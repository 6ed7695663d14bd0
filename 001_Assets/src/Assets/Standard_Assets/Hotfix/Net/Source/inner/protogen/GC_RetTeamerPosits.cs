/*
 * Returns a list of TeamerPosits entries, one per repeated protobuf field 1 record, under message
 * number 493.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)493)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RetTeamerPosits
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.TeamerPosits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TeamerPosits> Data = new global::System.Collections.Generic.List<TeamerPosits>();

	}
}
