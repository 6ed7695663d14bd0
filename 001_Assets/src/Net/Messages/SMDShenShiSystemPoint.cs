/*
 * Protobuf-net pair of required ints, Id under tag 1 and Point under tag 2; each setter also
 * raises a private flag recording that the value was assigned.
 */
using ProtoBuf;

namespace Shark
{
	// 神识系统点数
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenShiSystemPoint
	{
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get {return _Id;}
			set {_Id = value;
			IdHasVal = true;}
		}
		/// <summary>
		/// The read of Id is discarded, so the answer is the flag alone.
		/// </summary>
		public bool IdSpecified { get {_ = Id; return IdHasVal;} }

		private bool PointHasVal;
		public int _Point;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Point
		{
			get {return _Point;}
			set {_Point = value;
			PointHasVal = true;}
		}
		public bool PointSpecified { get {_ = Point; return PointHasVal;} }
	}
}
