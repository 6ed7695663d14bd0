/// <summary>
/// Stores the new DimensionId and updates the main player state and the diamond effect from it.
/// Scene group points are switched from MissionEventId, and camera effect 3 plays last.
/// </summary>
public class GCDimensionIdChangeHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_DimensionIdChange gC_DimensionIdChange = msg as Shark.GC_DimensionIdChange;
		if (gC_DimensionIdChange == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.DimensionId = gC_DimensionIdChange.DimensionId;
		// Dimension 0 resets combat state to SC_NORMOR and stands up a player who is sitting.
		if (gC_DimensionIdChange.DimensionId == 0)
		{
			Games.LogicObj.Obj_Character mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
			mainPlayer.CombatState = Shark.ECombatState.SC_NORMOR;
			if (mainPlayer.CurObjAnimState == Games.GlobeDefine.GameDefine_Globe.OBJ_ANIMSTATE.STATE_SIT)
			{
				mainPlayer.SetObjAnimState(Games.GlobeDefine.GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowDiamondEffect, gC_DimensionIdChange.DimensionId != 0, null);
		// An unspecified MissionEventId is stored as -1, which falls outside the range checked
		// below.
		if (gC_DimensionIdChange.MissionEventIdSpecified)
		{
			GameManager.gameManager.PlayerDataPool.MissionEventId = gC_DimensionIdChange.MissionEventId;
		}
		else
		{
			GameManager.gameManager.PlayerDataPool.MissionEventId = -1;
		}
		// The range is inclusive: 200 or 300 hides group points and starts auto combat, while 199
		// or 301 shows them.
		if (GameManager.gameManager.PlayerDataPool.MissionEventId >= 200 && GameManager.gameManager.PlayerDataPool.MissionEventId <= 300)
		{
			GameManager.gameManager.ActiveScene.GroupPoints.gameObject.SetActive(false);
			CEventManager.Instance.FireEvent(EEventType.Event_HideGuildGasRefiningUI, null);
			Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
		}
		else
		{
			GameManager.gameManager.ActiveScene.GroupPoints.gameObject.SetActive(true);
			CEventManager.Instance.FireEvent(EEventType.Event_HideGuildGasRefiningCountDown, null);
		}
		GameManager.gameManager.ShowCameraEffect(3);
	}
}
