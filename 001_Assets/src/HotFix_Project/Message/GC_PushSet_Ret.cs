/*
 * Message number 813 with a required bool IsNoPush and required ints StartTime and EndTime in tags
 * 1 to 3, plus a repeated int CommonTags in tag 4. Unlike CG_PushSet_Ask, StartTime and EndTime
 * are required here and there is no Type field.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)813)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_PushSet_Ret
	{
		/// <summary>
		/// A bool encodes as varint 0 or 1, so IsNoPush = true under tag 1 becomes the bytes 0x08
		/// 0x01.
		/// </summary>
		private bool IsNoPushHasVal;
		public bool _IsNoPush;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsNoPush
		{
			get {return _IsNoPush;}
			set {_IsNoPush = value;
			IsNoPushHasVal = true;}
		}
		public bool IsNoPushSpecified { get {_ = IsNoPush; return IsNoPushHasVal;} }

		private bool StartTimeHasVal;
		public int _StartTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int StartTime
		{
			get {return _StartTime;}
			set {_StartTime = value;
			StartTimeHasVal = true;}
		}
		public bool StartTimeSpecified { get {_ = StartTime; return StartTimeHasVal;} }

		private bool EndTimeHasVal;
		public int _EndTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int EndTime
		{
			get {return _EndTime;}
			set {_EndTime = value;
			EndTimeHasVal = true;}
		}
		public bool EndTimeSpecified { get {_ = EndTime; return EndTimeHasVal;} }

		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
		public List<int> CommonTags = new List<int>();
	}

}
