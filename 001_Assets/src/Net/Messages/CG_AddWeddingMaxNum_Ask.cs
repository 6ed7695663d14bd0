/*
 * Request message carrying a guest Guid and an int Type; each property's setter also raises a
 * private flag that its Specified property reads.
 */
using ProtoBuf;

namespace Shark
{
	// 宾客管理: 增加上限/同意/拒绝
	[global::MessageAttribute((ushort)2289)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_AddWeddingMaxNum_Ask
	{
		private bool GuidHasVal;
		public long _Guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get {return _Guid;}
			set {_Guid = value;
			GuidHasVal = true;}
		}
		/// <summary>
		/// Stays false until the Guid setter runs, even if _Guid is written directly.
		/// </summary>
		public bool GuidSpecified { get {_ = Guid; return GuidHasVal;} }

		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Type
		{
			get {return _Type;}
			set {_Type = value;
			TypeHasVal = true;}
		}
		public bool TypeSpecified { get {_ = Type; return TypeHasVal;} }
	}
}
