/*
 * Shows a damage board for an attribute hint. It appears on the main player by default, or on the
 * character named by a nonzero objId, labeled with the skill's name.
 */
using Games.GlobeDefine;
using Shark;

public class GC_AttributeHint_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_AttributeHint gC_AttributeHint;
		if ((gC_AttributeHint = (msg as Shark.GC_AttributeHint)) != null)
		{
			Games.LogicObj.Obj_Character obj_Character = Singleton<ObjManager>.GetInstance().MainPlayer;
			GameDefine_Globe.DAMAGEBOARD_TYPE damageType = GameDefine_Globe.DAMAGEBOARD_TYPE.SKILL_UPGRADE;
			if (gC_AttributeHint.objIdSpecified && gC_AttributeHint.objId != 0)
			{
				obj_Character = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gC_AttributeHint.objId);
				if (obj_Character == null)
				{
					return;
				}
				// A found character other than the main player gets SKILL_DEBUFF instead of
				// SKILL_UPGRADE.
				if (obj_Character.ServerID != Singleton<ObjManager>.GetInstance().MainPlayer.ServerID)
				{
					damageType = GameDefine_Globe.DAMAGEBOARD_TYPE.SKILL_DEBUFF;
				}
			}
			string skillName = FB_SkillExProvider.Instance.GetDataById(gC_AttributeHint.skillId)?.Name;
			// Integer division truncates, so attrValue 2550 shows 25 and 99 shows 0.
			int changeValue = gC_AttributeHint.attrValue / 100;
			obj_Character.ShowDamageBoard(damageType, changeValue, skillName, 0, -1, -1);
		}
	}
}
