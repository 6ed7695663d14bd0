/*
 * Message 2250 holds one required int as field 1. Its Specified flag is set only when the
 * SkillExId setter runs, and protobuf-net decoding runs that setter.
 */
using ProtoBuf;

namespace Shark
{
	// 获得临时技能
	[global::MessageAttribute((ushort)2250)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AddTmpSkill
	{
		private bool SkillExIdHasVal;
		public int _SkillExId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int SkillExId
		{
			get {return _SkillExId;}
			set {_SkillExId = value;
			SkillExIdHasVal = true;}
		}
		public bool SkillExIdSpecified { get {_ = SkillExId; return SkillExIdHasVal;} }
	}
}
