/*
 * Carries a long MyGuid and an int Index. SMDJPushData keeps two lists of these, WorldBossNoPush
 * and OtherNoPush.
 */
using System;
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1903)]
	[ProtoContract]
		public class IntPushPair 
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
		
		
		/// <summary>
		/// Becomes true through the Index setter, which deserialization also goes through because
		/// the proto member is the property.
		/// </summary>
		private bool IndexHasVal = false;
		public int _Index = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int Index
		{
			get {  return _Index; }
			set { _Index = value; IndexHasVal=true;}
		}
							
		public bool IndexSpecified
		{
			// Reports IndexHasVal, and the catch turns any exception from reading Index into
			// false.
			get { try { var __val = Index; return IndexHasVal; } catch(Exception ex) { return false; } }
		}
		
	}

}
