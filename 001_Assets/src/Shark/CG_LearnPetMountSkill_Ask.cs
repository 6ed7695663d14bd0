/*
 * Single-field protobuf contract carrying SkillId. SkillIdSpecified turns true only after the
 * SkillId setter runs, including when it is set to 0.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(354)]
	[ProtoContract]
	public class CG_LearnPetMountSkill_Ask
	{
		public int _SkillId;

		private bool SkillIdHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int SkillId
		{
			get
			{
				return this._SkillId;
			}
			set
			{
				this._SkillId = value;
				this.SkillIdHasVal = true;
			}
		}

		public bool SkillIdSpecified
		{
			get
			{
				int skillId = this.SkillId;
				return this.SkillIdHasVal;
			}
		}
		
	}
}
