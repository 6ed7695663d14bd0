/*
 * Message number 800 with one required int, SkillId, in protobuf tag 1, flagged as specified after
 * its setter runs.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)800)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TriggerPassiveSkill
	{
		private bool SkillIdHasVal;
		public int _SkillId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int SkillId
		{
			get {return _SkillId;}
			set {_SkillId = value;
			SkillIdHasVal = true;}
		}
		public bool SkillIdSpecified { get {_ = SkillId; return SkillIdHasVal;} }

	}

}
