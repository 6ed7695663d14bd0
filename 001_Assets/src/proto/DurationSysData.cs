/*
 * Protobuf-net message with four required fields (a long start time, two int fields suffixed Min
 * for duration and interval, and a DicInfo string) plus a repeated list of channel id strings.
 * Scalars track assignment through flags raised by their setters. The list starts empty and has no
 * flag.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(525)]
	[global::ProtoBuf.ProtoContract()]
	public class DurationSysData
	{
		/// <summary>
		/// StartTime is a long while DurationMin and IntervalMin are ints; nothing here converts
		/// between their units.
		/// </summary>
		public long _StartTime;
		private bool StartTimeHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long StartTime
		{
			get { return _StartTime; } 
			set { _StartTime = value; StartTimeHasVal = true; } 
		}
		public bool StartTimeSpecified { get { var value = StartTime; return StartTimeHasVal; } }
		public int _DurationMin;
		private bool DurationMinHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int DurationMin
		{
			get { return _DurationMin; } 
			set { _DurationMin = value; DurationMinHasVal = true; } 
		}
		public bool DurationMinSpecified { get { var value = DurationMin; return DurationMinHasVal; } }
		public int _IntervalMin;
		private bool IntervalMinHasVal = false;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int IntervalMin
		{
			get { return _IntervalMin; } 
			set { _IntervalMin = value; IntervalMinHasVal = true; } 
		}
		public bool IntervalMinSpecified { get { var value = IntervalMin; return IntervalMinHasVal; } }
		public string _DicInfo;
		private bool DicInfoHasVal = false;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string DicInfo
		{
			get { return _DicInfo; } 
			set { _DicInfo = value; DicInfoHasVal = true; } 
		}
		public bool DicInfoSpecified { get { var value = DicInfo; return DicInfo != null && DicInfoHasVal; } }
		/// <summary>
		/// Repeated strings have no Specified flag, so an empty list means none were sent or added.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.string")]
		public List<string> ChannelIdList = new List<string>();
	}
}
