/*
 * Hands the make result to the life skill data's Make, which does all of the update.
 */
using System.Collections.Generic;
using Shark;

// 生活技能: 制作结果 (剩余活力)
public class GC_LifeSkillMake_RetHandler
{
	public static void Execute(object msg)
	{
		GC_LifeSkillMake_Ret vMsg = msg as GC_LifeSkillMake_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.LifeSkillData.Make(vMsg);
	}
}
