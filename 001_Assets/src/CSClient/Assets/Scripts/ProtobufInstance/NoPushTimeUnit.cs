/*
 * Describes a no-push window: a bool switch plus start and end times kept as strings, all required
 * proto fields 1 to 3. NoPushTimeChar and SMDPushSettingUnit both embed it. Nothing here parses
 * the time strings or checks their order.
 */
using ProtoBuf;
using Shark;
//SMDPushSettingUnit


namespace Shark
{
	[Message(1899)]
	[ProtoContract]
		public class NoPushTimeUnit 
	{
			
		
		private bool IsNoPushEnabledHasVal = false;
		public bool _IsNoPushEnabled = default(bool);
		[ProtoMember(1, IsRequired = true)]
		public bool IsNoPushEnabled
		{
			get {  return _IsNoPushEnabled; }
			set { _IsNoPushEnabled = value; IsNoPushEnabledHasVal=true;}
		}
							
		public bool IsNoPushEnabledSpecified
		{
			// For a bool, false is both the default and a real choice. This flag tells an explicit
			// false apart from a value that was never set.
			get { var __val = IsNoPushEnabled; return IsNoPushEnabledHasVal; }
		}
		
		
		private bool NoPushStartTimeHasVal = false;
		public string _NoPushStartTime = default(string);
		[ProtoMember(2, IsRequired = true)]
		public string NoPushStartTime
		{
			get {  return _NoPushStartTime; }
			set { _NoPushStartTime = value; NoPushStartTimeHasVal=true;}
		}
							
		public bool NoPushStartTimeSpecified
		{
			get { return NoPushStartTime != null && NoPushStartTimeHasVal; }
		}
		
		
		private bool NoPushEndTimeHasVal = false;
		public string _NoPushEndTime = default(string);
		[ProtoMember(3, IsRequired = true)]
		public string NoPushEndTime
		{
			get {  return _NoPushEndTime; }
			set { _NoPushEndTime = value; NoPushEndTimeHasVal=true;}
		}
							
		public bool NoPushEndTimeSpecified
		{
			get { return NoPushEndTime != null && NoPushEndTimeHasVal; }
		}
		
	}

}
