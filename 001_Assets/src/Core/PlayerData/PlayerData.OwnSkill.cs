/*
 * Holds the main player's skill state: sect skill IDs derived from the occupation table, a fixed
 * array of owned-skill slots, temporary and passive skills, and the state and red-point helpers.
 * MenPaiSkills fills itself lazily by calling UpdateMenPaiSkills, which rebuilds the list in
 * place.
 */
using System.Collections.Generic;
using Games.SkillModle;
using Shark;

/// <summary>
/// 主角的技能：门派技能表、拥有的技能（技能列表消息填写）、剧情临时给的技能、被动技能、技能限制状态。
/// </summary>
public partial class PlayerData
{
	// 拥有技能的格子数
	public const int OwnSkillSlotCount = 32;

	// 本门派的技能 ID（按技能栏的位置，-1 是空位），由门派表算出；还没算过（门派刚知道）时读的时候算
	public List<int> m_MenPaiSkills = new List<int>();
	public List<int> MenPaiSkills
	{
		get
		{
			// An empty list triggers a rebuild. If the sect has no table row, the list stays empty
			// and every read tries again.
			if (m_MenPaiSkills.Count == 0)
			{
				UpdateMenPaiSkills();
			}
			return m_MenPaiSkills;
		}
	}

	// 拥有的技能，一个格子一个，SkillId 为 -1 是空格
	public OwnSkillData[] m_OwnSkillInfo = CreateOwnSkillSlots();
	public OwnSkillData[] OwnSkillInfo
	{
		get { return m_OwnSkillInfo; }
		set { m_OwnSkillInfo = value; }
	}

	// 剧情、变身临时给的技能：技能 ID -> 技能
	public Dictionary<int, OwnSkillData> TmpSkillInfo = new Dictionary<int, OwnSkillData>();

	// 已学会的被动技能 ID
	public List<int> PassiveSkillList = new List<int>();

	// 技能、神通的升级红点
	public SkillLevelUpRedPointManager SkillRedPointManager = new SkillLevelUpRedPointManager();

	// 禁用类状态（禁疗、禁攻 ...）及各自的结束时间
	public PlayerStateData StateData = new PlayerStateData();

	private static OwnSkillData[] CreateOwnSkillSlots()
	{
		// All 32 slots get an object up front, so slot entries start out non-null.
		OwnSkillData[] slots = new OwnSkillData[OwnSkillSlotCount];
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i] = new OwnSkillData();
		}
		return slots;
	}

	// 按主角门派重新算门派技能（门派、转职、变身改变后调用）；列表对象不换，引用它的地方随之更新
	public void UpdateMenPaiSkills()
	{
		m_MenPaiSkills.Clear();
		FB_OccupationBase occupation = FB_OccupationBaseProvider.Instance.GetDataById(AttrData.MenPai);
		if (occupation == null)
		{
			return;
		}
		for (int i = 0; i < occupation.SkillListLength; i++)
		{
			m_MenPaiSkills.Add(occupation.GetSkillList(i));
		}
	}
}
