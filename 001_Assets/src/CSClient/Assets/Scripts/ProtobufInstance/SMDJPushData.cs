/*
 * Bundles five repeated lists as proto fields 1 to 5, all starting empty: GuidJPushPair entries,
 * two IntPushPair lists (WorldBossNoPush and OtherNoPush), FriendPushPair entries and
 * NoPushTimeChar entries.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;
//GuidJPushPair


namespace Shark
{
	[Message(1904)]
	[ProtoContract]
		public class SMDJPushData 
	{
			

		[ProtoMember(1, TypeName="Shark.GuidJPushPair")]
		public List<GuidJPushPair> DataList = new List<GuidJPushPair>();
		/// <summary>
		/// Fields 2 and 3 share a type, so only their tags tell them apart when encoded.
		/// </summary>
		[ProtoMember(2, TypeName="Shark.IntPushPair")]
		public List<IntPushPair> WorldBossNoPush = new List<IntPushPair>();
		[ProtoMember(3, TypeName="Shark.IntPushPair")]
		public List<IntPushPair> OtherNoPush = new List<IntPushPair>();
		[ProtoMember(4, TypeName="Shark.FriendPushPair")]
		public List<FriendPushPair> FriendNoPush = new List<FriendPushPair>();
		[ProtoMember(5, TypeName="Shark.NoPushTimeChar")]
		public List<NoPushTimeChar> NoPushChars = new List<NoPushTimeChar>();
		
	}

}
