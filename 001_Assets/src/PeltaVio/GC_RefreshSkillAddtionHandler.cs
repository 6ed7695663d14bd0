/*
 * Passes the skill addition list from the server to EquipSetStoneManager.UpdateSkillAttr.
 */
using Shark;

public class GC_RefreshSkillAddtionHandler
{
	public static void Execute(object msg)
	{
		GC_RefreshSkillAddtion gC_RefreshSkillAddtion = msg as GC_RefreshSkillAddtion;
		if (gC_RefreshSkillAddtion != null)
		{
			GameManager.gameManager.EquipSetStoneManager.UpdateSkillAttr(gC_RefreshSkillAddtion.SkillAddtions);
		}
	}
}
