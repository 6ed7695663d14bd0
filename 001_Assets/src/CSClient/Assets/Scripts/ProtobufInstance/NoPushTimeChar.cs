/*
 * Ties a long Charguid to a nested NoPushTimeUnit. SMDJPushData holds these in its NoPushChars
 * list.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1900)]
	[ProtoContract]
		public class NoPushTimeChar 
	{
			
		
		private bool CharguidHasVal = false;
		public long _Charguid = default(long);
		[ProtoMember(1, IsRequired = true)]
		public long Charguid
		{
			get {  return _Charguid; }
			set { _Charguid = value; CharguidHasVal=true;}
		}
							
		public bool CharguidSpecified
		{
			get { var __val = Charguid; return CharguidHasVal; }
		}
		
		
		private bool NoPushTimeHasVal = false;
		/// <summary>
		/// Starts null, so a new instance has no nested unit until one is assigned or decoded.
		/// </summary>
		public NoPushTimeUnit _NoPushTime = null;
		[ProtoMember(2, IsRequired = true)]
		public NoPushTimeUnit NoPushTime
		{
			get {  return _NoPushTime; }
			set { _NoPushTime = value; NoPushTimeHasVal=true;}
		}
							
		public bool NoPushTimeSpecified
		{
			// False whenever NoPushTime is null, even after an explicit null assignment has set
			// the flag.
			get { return NoPushTime != null && NoPushTimeHasVal; }
		}
		
	}

}
