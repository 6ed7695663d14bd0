/*
 * Message 2268 returns an int result code together with a wedding id, as fields 1 and 2.
 */
using ProtoBuf;

namespace Shark
{
	// 预约婚礼回复
	[global::MessageAttribute((ushort)2268)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_OrderWedding_Ret
	{
		private bool Ret_TypeHasVal;
		public int _Ret_Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Ret_Type
		{
			get {return _Ret_Type;}
			set {_Ret_Type = value;
			Ret_TypeHasVal = true;}
		}
		public bool Ret_TypeSpecified { get {_ = Ret_Type; return Ret_TypeHasVal;} }

		/// <summary>
		/// HunLiIdSpecified is tracked apart from Ret_Type, so a reply can set the code without the
		/// id.
		/// </summary>
		private bool HunLiIdHasVal;
		public int _HunLiId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int HunLiId
		{
			get {return _HunLiId;}
			set {_HunLiId = value;
			HunLiIdHasVal = true;}
		}
		public bool HunLiIdSpecified { get {_ = HunLiId; return HunLiIdHasVal;} }
	}
}
