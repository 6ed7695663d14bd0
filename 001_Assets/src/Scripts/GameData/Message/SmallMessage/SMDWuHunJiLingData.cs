/*
 * Protobuf-net message with an optional int32 WuHunLevel at tag 1 and a repeated int list,
 * AttrRateList, at tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDWuHunJiLingData
	{
		public int _WuHunLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"WuHunLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WuHunLevel
		{
			get { return _WuHunLevel; }
			set
			{
				_WuHunLevel = value;
				WuHunLevelHasVal = true;
			}
		}
		public bool WuHunLevelSpecified
		{
			get { return WuHunLevelHasVal; }
		}
		internal bool WuHunLevelHasVal;
		/// <summary>
		/// The list starts empty, and deserializing into a reused instance appends to any elements
		/// already there.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"AttrRateList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> AttrRateList = new List<int>();
	}
}
