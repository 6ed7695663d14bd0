/*
 * Sets one star soul Id's level, fires the new-model event when it reaches level 1 (except Id 1),
 * then fires level-up and red-point updates.
 */
using Shark;
using SDataDefine;
using Games.GlobeDefine;

class GC_StarSoulLevelUpHandler
{
	public static void Execute(object msg)
	{
		GC_StarSoulLevelUp vMsg = msg as GC_StarSoulLevelUp;
		if (vMsg == null)
		{
			return;
		}

		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		if(starSoulData == null)
			return;

		starSoulData.SetStarSoulLevel(vMsg.Id, vMsg.Level);

		long exp = 0;
		// If the overall star soul level is still zero or below, it becomes level 1 with zero
		// experience.
		if (starSoulData.Level <= 0)
		{
			starSoulData.SetLevelAnExp(1, exp);
		}

		if (vMsg.Level == 1 && vMsg.Id != 1 )
		{
			// The event fires only from the callback of this UI request, after the UI is asked to
			// show.
			UIManager.ShowUI(335, (success, param) => {
				CEventManager.Instance.FireEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, vMsg.Id, GetNewModelType.NewModel_StarSoul, null);
			});
		}
		
		CEventManager.Instance.FireEvent(EEventType.Event_StarSoulLevelUp,vMsg.Id);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulTabRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
