/*
 * A protobuf contract for one slot, holding an int index, an int id and an active flag. Unlike the
 * GC_ classes, it has no MessageAttribute number.
 */
using ProtoBuf;

namespace Shark
{
	// 魂将上阵位
	[global::ProtoBuf.ProtoContract()]
	public class SMDHunJiangShangZhenUnit
	{
		private bool IndexHasVal;
		public int _Index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get {return _Index;}
			set {_Index = value;
			IndexHasVal = true;}
		}
		public bool IndexSpecified { get {_ = Index; return IndexHasVal;} }

		private bool HunJiangIdHasVal;
		public int _HunJiangId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int HunJiangId
		{
			get {return _HunJiangId;}
			set {_HunJiangId = value;
			HunJiangIdHasVal = true;}
		}
		public bool HunJiangIdSpecified { get {_ = HunJiangId; return HunJiangIdHasVal;} }

		/// <summary>
		/// IsActive defaults to false, the same as a sent false, so only IsActiveSpecified shows
		/// whether the field was set.
		/// </summary>
		private bool IsActiveHasVal;
		public bool _IsActive;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public bool IsActive
		{
			get {return _IsActive;}
			set {_IsActive = value;
			IsActiveHasVal = true;}
		}
		public bool IsActiveSpecified { get {_ = IsActive; return IsActiveHasVal;} }
	}
}
