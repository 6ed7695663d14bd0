/*
 * Message 2278 links an object id, a skill id and a progress id as three required ints, tags 1 to
 * 3. Each has a presence flag set by its setter.
 */
using ProtoBuf;

namespace Shark
{
	// 技能读条
	[global::MessageAttribute((ushort)2278)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Skill_Progress_Bar
	{
		private bool ObjIdHasVal;
		public int _ObjId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get {return _ObjId;}
			set {_ObjId = value;
			ObjIdHasVal = true;}
		}
		public bool ObjIdSpecified { get {_ = ObjId; return ObjIdHasVal;} }

		private bool SkillIdHasVal;
		public int _SkillId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int SkillId
		{
			get {return _SkillId;}
			set {_SkillId = value;
			SkillIdHasVal = true;}
		}
		public bool SkillIdSpecified { get {_ = SkillId; return SkillIdHasVal;} }

		/// <summary>
		/// ProgressId is a separate field from SkillId, and this class does not relate the two
		/// values.
		/// </summary>
		private bool ProgressIdHasVal;
		public int _ProgressId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int ProgressId
		{
			get {return _ProgressId;}
			set {_ProgressId = value;
			ProgressIdHasVal = true;}
		}
		public bool ProgressIdSpecified { get {_ = ProgressId; return ProgressIdHasVal;} }
	}
}
