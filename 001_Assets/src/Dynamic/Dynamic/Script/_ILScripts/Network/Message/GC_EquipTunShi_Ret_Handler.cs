/*
 * Writes the star soul level and experience returned after a devour into StarSoulData, fires the
 * attribute refresh, then reruns the full red-point check; a missing StarSoulData skips
 * everything.
 */
using SDataDefine;
using Shark;

class GC_EquipTunShi_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_EquipTunShi_Ret vMsg = msg as GC_EquipTunShi_Ret;
		if (vMsg == null)
		{
			return;
		}

		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		if(starSoulData == null)
        {
			return;
		}
		
		starSoulData.SetLevelAnExp(vMsg.StarSoulLevel, vMsg.StarSoulCurExp);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulAttr);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
