/*
 * Server message naming a newly finished target by TargetId; on a fresh instance TargetIdSpecified
 * is false until the setter assigns a value.
 */
using ProtoBuf;

namespace Shark
{
	// 新完成的目标
	[global::MessageAttribute((ushort)2248)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AddNewFinishTarget
	{
		private bool TargetIdHasVal;
		public int _TargetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int TargetId
		{
			get {return _TargetId;}
			set {_TargetId = value;
			TargetIdHasVal = true;}
		}
		public bool TargetIdSpecified { get {_ = TargetId; return TargetIdHasVal;} }
	}
}
