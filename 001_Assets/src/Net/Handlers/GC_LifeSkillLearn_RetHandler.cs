/*
 * Hands the learn result to the life skill data's Learn, which does the whole update. Nothing else
 * happens here.
 */
using System.Collections.Generic;
using Shark;

// 生活技能: 学习结果
public class GC_LifeSkillLearn_RetHandler
{
	public static void Execute(object msg)
	{
		GC_LifeSkillLearn_Ret vMsg = msg as GC_LifeSkillLearn_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.LifeSkillData.Learn(vMsg);
	}
}
