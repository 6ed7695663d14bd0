/*
 * Message 2261 describes one wedding by id and maximum count, plus two player records. The two
 * player fields are reference types, so their Specified properties also require a non-null value.
 */
using ProtoBuf;

namespace Shark
{
	// 婚礼信息
	[global::MessageAttribute((ushort)2261)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_HunLiInfo
	{
		private bool HunLiIdHasVal;
		public int _HunLiId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int HunLiId
		{
			get {return _HunLiId;}
			set {_HunLiId = value;
			HunLiIdHasVal = true;}
		}
		public bool HunLiIdSpecified { get {_ = HunLiId; return HunLiIdHasVal;} }

		private bool MaxNumHasVal;
		public int _MaxNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MaxNum
		{
			get {return _MaxNum;}
			set {_MaxNum = value;
			MaxNumHasVal = true;}
		}
		public bool MaxNumSpecified { get {_ = MaxNum; return MaxNumHasVal;} }

		/// <summary>
		/// XinRen_1 and XinRen_2 share the SMDMarryPlayerInfo type and differ only in tag, 3 or 4.
		/// Swapping their tags would swap them on the wire.
		/// </summary>
		private bool XinRen_1HasVal;
		public SMDMarryPlayerInfo _XinRen_1;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public SMDMarryPlayerInfo XinRen_1
		{
			get {return _XinRen_1;}
			set {_XinRen_1 = value;
			XinRen_1HasVal = true;}
		}
		public bool XinRen_1Specified { get {return XinRen_1 != null && XinRen_1HasVal;} }

		private bool XinRen_2HasVal;
		public SMDMarryPlayerInfo _XinRen_2;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public SMDMarryPlayerInfo XinRen_2
		{
			get {return _XinRen_2;}
			set {_XinRen_2 = value;
			XinRen_2HasVal = true;}
		}
		public bool XinRen_2Specified { get {return XinRen_2 != null && XinRen_2HasVal;} }
	}
}
