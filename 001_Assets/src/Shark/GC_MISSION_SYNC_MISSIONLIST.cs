/*
 * Protobuf-net message with id 67 made of five repeated fields at tags 1 to 5: four int lists and
 * one uint list, havedoneFlag. No code here ties the list lengths together, and each list is
 * encoded on its own.
 */
using ProtoBuf;
using System.Collections.Generic;
using Common;
using Common.Message;
namespace Shark
{
	[global::MessageAttribute((ushort)67)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_MISSION_SYNC_MISSIONLIST
	{
		
		/// <summary>
		/// The lists are created at construction, so they are never null on a new instance. An
		/// empty list writes nothing for its tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> missionID = new global::System.Collections.Generic.List<int>();
		
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> state = new global::System.Collections.Generic.List<int>();
		
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> nParam = new global::System.Collections.Generic.List<int>();
		
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.uint")]
		public global::System.Collections.Generic.List<uint> havedoneFlag = new global::System.Collections.Generic.List<uint>();
		
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> qualitytype = new global::System.Collections.Generic.List<int>();
	}
}
