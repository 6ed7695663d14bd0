/*
 * Acts only when the main player exists and its GUID matches PlayerGuid; then each listed skill's
 * ExId is added as a temporary skill, in order.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

// 小鸡快跑: 主角技能变化 (新的技能等级)
public class GC_ChickFightSkillUpHandler
{
	public static void Execute(object msg)
	{
		GC_ChickFightSkillUp vMsg = msg as GC_ChickFightSkillUp;
		if (vMsg == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null || mainPlayer.GUID != vMsg.PlayerGuid)
		{
			return;
		}
		for (int i = 0; i < vMsg.OwnSkills.Count; i++)
		{
			mainPlayer.AddTmpSkill(vMsg.OwnSkills[i].ExId);
		}
	}
}
