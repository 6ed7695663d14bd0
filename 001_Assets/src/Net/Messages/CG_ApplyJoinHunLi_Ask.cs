/*
 * Request carrying one wedding id; HunLiIdSpecified turns true only once the HunLiId setter has
 * run, not after a direct write to _HunLiId.
 */
using ProtoBuf;

namespace Shark
{
	// 申请参加婚礼
	[global::MessageAttribute((ushort)2301)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ApplyJoinHunLi_Ask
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
	}
}
