/*
 * Protobuf-net message with an optional int32 ShenZhuangPoint at tag 1 and a repeated int list at
 * tag 2, the list starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenZhuangData
	{
		public int _ShenZhuangPoint;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ShenZhuangPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ShenZhuangPoint
		{
			get { return _ShenZhuangPoint; }
			set
			{
				_ShenZhuangPoint = value;
				ShenZhuangPointHasVal = true;
			}
		}
		public bool ShenZhuangPointSpecified
		{
			get { return ShenZhuangPointHasVal; }
		}
		internal bool ShenZhuangPointHasVal;
		/// <summary>
		/// Each list element is written under its own tag, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"ShenZhuangLevelList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> ShenZhuangLevelList = new List<int>();
	}
}
