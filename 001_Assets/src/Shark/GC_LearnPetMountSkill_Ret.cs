/*
 * Protobuf contract carrying two required ints, SkillId and Level, each with a presence flag set
 * only by its property setter.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(355)]
	[ProtoContract]
	public class GC_LearnPetMountSkill_Ret
	{
		public int _SkillId;

		private bool SkillIdHasVal;

		public int _Level;

		private bool LevelHasVal;
		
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

		[ProtoMember(2, IsRequired = true)]
		public int Level
		{
			get
			{
				return this._Level;
			}
			set
			{
				this._Level = value;
				this.LevelHasVal = true;
			}
		}

		/// <summary>
		/// False on a fresh instance; true after Level is assigned, even with 0.
		/// </summary>
		public bool LevelSpecified
		{
			get
			{
				int level = this.Level;
				return this.LevelHasVal;
			}
		}
		
	}
}
