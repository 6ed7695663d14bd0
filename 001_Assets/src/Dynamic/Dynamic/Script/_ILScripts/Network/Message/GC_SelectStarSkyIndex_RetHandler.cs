/*
 * Stores the chosen star sky index and recomputes maximum AP from the skill skin row with that
 * index, or else from the role base row of the player's MenPai occupation.
 */
using SDataDefine;
using Shark;

class GC_SelectStarSkyIndex_RetHandler
{
	public static void Execute(object msg)
	{
		GC_SelectStarSkyIndex_Ret vMsg = msg as GC_SelectStarSkyIndex_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.SelStarSkyIndex = vMsg.Index;
		CEventManager.Instance.FireEvent(EEventType.Event_SelectStarSkyIndex);

		var data = GameManager.gameManager.PlayerDataPool.AttrData;
		FB_SkillSkinBase skinBase = FB_SkillSkinBaseProvider.Instance.GetDataById(vMsg.Index);
		if (skinBase == null)
		{
			FB_OccupationBase playerData = FB_OccupationBaseProvider.Instance.GetDataById(data.MenPai);
			if (playerData != null)
			{
				FB_RoleBaseAttr baseData = FB_RoleBaseAttrProvider.Instance.GetDataById(playerData.RoleBaseId);
				if (baseData != null)
				{
					data.MaxAp = baseData.MaxAP;
				}
			}
		}
		else
        {
			data.MaxAp = skinBase.MaxAP;
		}

		// Clamps current AP to the new maximum, e.g. CurAp 120 with MaxAp 100 becomes 100; if no
		// row is found, MaxAp keeps its old value and the clamp still runs.
		if (data.CurAp > data.MaxAp)
		{
			data.CurAp = data.MaxAp;
		}

		CEventManager.Instance.FireEvent(EEventType.Event_ResetApMax);
	}
}
