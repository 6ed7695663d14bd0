namespace Games.SkillModle
{
	// A skill the main player owns (PlayerData.OwnSkillInfo, one slot each; TmpSkillInfo for the skills a story lends
	// him): its id (-1 when the slot is empty), level, cooldown left and full cooldown in milliseconds, and whether
	// auto combat casts it first (PriorityAutoCombat > 0).
	public class OwnSkillData
	{
		public OwnSkillData()
		{
			this.CleanUp();
		}

		public int m_nSkillId;

		public int SkillId
		{
			get
			{
				return this.m_nSkillId;
			}
			set
			{
				this.m_nSkillId = value;
			}
		}

		public int SkillLevel;

		public int CDTime;

		public int Duration;

		public int PriorityAutoCombat;

		public void CleanUp()
		{
			this.m_nSkillId = -1;
			this.SkillLevel = 0;
			this.CDTime = 0;
			this.Duration = 0;
			this.PriorityAutoCombat = 0;
		}
	}
}
