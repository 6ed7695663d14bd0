/*
 * Pairs two long guids, MyGuid and FriendGuid, as proto fields 1 and 2, each with a has-value flag
 * that only its property setter raises.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1902)]
	[ProtoContract]
		public class FriendPushPair 
	{
			
		
		private bool MyGuidHasVal = false;
		public long _MyGuid = default(long);
		[ProtoMember(1, IsRequired = true)]
		public long MyGuid
		{
			get {  return _MyGuid; }
			set { _MyGuid = value; MyGuidHasVal=true;}
		}
							
		public bool MyGuidSpecified
		{
			get { var __val = MyGuid; return MyGuidHasVal; }
		}
		
		
		private bool FriendGuidHasVal = false;
		public long _FriendGuid = default(long);
		[ProtoMember(2, IsRequired = true)]
		public long FriendGuid
		{
			get {  return _FriendGuid; }
			set { _FriendGuid = value; FriendGuidHasVal=true;}
		}
							
		public bool FriendGuidSpecified
		{
			// Assigning 0 still makes this true, because the flag records the assignment, not a
			// nonzero value.
			get { var __val = FriendGuid; return FriendGuidHasVal; }
		}
		
	}

}
