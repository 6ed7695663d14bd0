/*
 * Holds a list of push tag strings at field 1 and a nested NoPushTimeUnit at field 2.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1898)]
	[ProtoContract]
		public class SMDPushSettingUnit 
	{
			
		

		[ProtoMember(1, TypeName="Shark.string")]
		public List<string> PushTags = new List<string>();
		
		private bool NoPushTimeHasVal = false;
		public NoPushTimeUnit _NoPushTime = null;
		[ProtoMember(2, IsRequired = true)]
		public NoPushTimeUnit NoPushTime
		{
			get {  return _NoPushTime; }
			set { _NoPushTime = value; NoPushTimeHasVal=true;}
		}
							
		public bool NoPushTimeSpecified
		{
			// False while NoPushTime is null, even after the setter has run.
			get { return NoPushTime != null && NoPushTimeHasVal; }
		}
		
	}

}
