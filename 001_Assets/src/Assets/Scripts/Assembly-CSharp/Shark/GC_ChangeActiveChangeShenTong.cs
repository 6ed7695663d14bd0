/*
 * Protobuf contract under message id 865 holding only a repeated SMDChangeShenTongInfo list at
 * field 1, which starts empty.
 */
namespace Shark
{
	using System.Collections.Generic;
	using ProtoBuf;

	[global::MessageAttribute((ushort)865)]
	[ProtoContract]
	public class GC_ChangeActiveChangeShenTong
	{
		[ProtoMember(1, TypeName = "Shark.SMDChangeShenTongInfo")]
		public List<SMDChangeShenTongInfo> ChangeShenTongInfo = new List<SMDChangeShenTongInfo>();
	}
}
