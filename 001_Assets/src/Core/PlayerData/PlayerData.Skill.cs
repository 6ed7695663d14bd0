/*
 * Manages the main player's owned skills, shen-tong plans, transform skills, big-skill camera
 * state and buff list. The owned-skill methods read OwnSkillInfo slots and treat a null slot or a
 * negative SkillId as empty. The plan methods index ChangeShenTong by ActiveChangeShenTongId,
 * which InitChangeShenTongInfo keeps in range.
 */
using System.Collections.Generic;
using Shark;
using Games.SkillModle;
using Games.ImpactModle;
using Games.LogicObj;

/// <summary>
/// 技能：拥有的技能、神通方案、变身、大招演出、身上的 buff、关注的其他玩家。
/// </summary>
public partial class PlayerData
{
	// 主角身上的 buff（GC_Buff_Add / GC_Buff_UpdateAttr ...）
	public List<ClientImpactInfo> ClientImpactInfo = new List<ClientImpactInfo>();

	// 清空所有技能格子（刷新技能列表前）
	public void CleanUpOwnSkillInfo()
	{
		OwnSkillData[] skills = OwnSkillInfo;
		if (skills == null)
		{
			return;
		}
		for (int i = 0; i < skills.Length; i++)
		{
			// A null slot is replaced with a new object, so later code can use every slot without
			// a null check.
			if (skills[i] == null)
			{
				skills[i] = new OwnSkillData();
			}
			else
			{
				skills[i].CleanUp();
			}
		}
	}

	// 拥有的技能的等级：先按技能 id，再按去掉个位（等级位）的 id，没有时为 0
	public int GetSkillLevel(int nSkillId)
	{
		OwnSkillData[] skills = OwnSkillInfo;
		if (skills == null)
		{
			return 0;
		}
		for (int i = 0; i < skills.Length; i++)
		{
			if (skills[i] != null && skills[i].SkillId >= 0 && skills[i].SkillId == nSkillId)
			{
				return skills[i].SkillLevel;
			}
		}
		// The second pass drops the last digit. A slot holding 10023 matches a request for 10020,
		// but only if no slot matched exactly in the first pass.
		for (int i = 0; i < skills.Length; i++)
		{
			if (skills[i] != null && skills[i].SkillId >= 0 && skills[i].SkillId - skills[i].SkillId % 10 == nSkillId)
			{
				return skills[i].SkillLevel;
			}
		}
		return 0;
	}

	// 转职后同一基础技能的主角版本：主角拥有同一 BaseId 的（非神通）技能时取拥有的那个，否则原样返回；
	// 神通技能是同一基础技能的不同选项，原样返回
	public int GetChangeJobBaseSkill(int nSkillExId)
	{
		FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(nSkillExId);
		OwnSkillData[] skills = OwnSkillInfo;
		if (skillEx == null || skillEx.IsShenTong || skills == null)
		{
			return nSkillExId;
		}
		// Returns the first owned skill that is not shen-tong and has the same BaseId. An unknown
		// nSkillExId is returned unchanged.
		for (int i = 0; i < skills.Length; i++)
		{
			if (skills[i] == null || skills[i].SkillId < 0)
			{
				continue;
			}
			FB_SkillEx owned = FB_SkillExProvider.Instance.GetDataById(skills[i].SkillId);
			if (owned != null && !owned.IsShenTong && owned.BaseId == skillEx.BaseId)
			{
				return owned.SkillExID;
			}
		}
		return nSkillExId;
	}

	// 神通方案：各方案（名字与生效的神通技能）和当前生效的方案
	public List<SMDChangeShenTongInfo> ChangeShenTong = new List<SMDChangeShenTongInfo>();
	public int ActiveChangeShenTongId = 0;

	public void InitChangeShenTongInfo(List<SMDChangeShenTongInfo> infoList)
	{
		ChangeShenTong.Clear();
		if (infoList != null)
		{
			ChangeShenTong.AddRange(infoList);
		}
		// An out-of-range plan falls back to 0, even when the list is empty. In that case
		// GetShenTongListByPlanId returns an empty list.
		if (ActiveChangeShenTongId < 0 || ActiveChangeShenTongId >= ChangeShenTong.Count)
		{
			ActiveChangeShenTongId = 0;
		}
	}

	// 当前方案生效的神通技能
	public List<int> GetShenTongList()
	{
		return GetShenTongListByPlanId(ActiveChangeShenTongId);
	}

	// 一个方案生效的神通技能，没有这个方案时是空表
	public List<int> GetShenTongListByPlanId(int nPlanId)
	{
		// Copies into a new list, so changing the result does not change the plan.
		List<int> result = new List<int>();
		if (nPlanId >= 0 && nPlanId < ChangeShenTong.Count && ChangeShenTong[nPlanId] != null)
		{
			result.AddRange(ChangeShenTong[nPlanId].ActiveSkill);
		}
		return result;
	}

	// 从物品提示跳到技能/神通界面时要选中的格子
	public int CurSkillIndex = -1;
	public int CurShenTongIndex = -1;

	// 变身：坐骑/变身 id 与变身后的技能
	public int BianShenId = -1;
	public List<int> BianShenSkillList = new List<int>();

	// 大招镜头：正在演出、开始的时刻
	public bool IsBigSkillShow = false;
	public float BigSkillTime = 0f;

	// 技能栏里关注的其他玩家
	public Obj_OtherPlayer FocusOtherPlayer = null;
}
