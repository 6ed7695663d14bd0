/*
 * Stores one mission data value by index from a GC_Sync_MD, then reacts to particular indexes. The
 * reactions are raising UI events, rechecking equipment red points, or setting scene effect state
 * on GfxLogicBrige. The value is stored before any reaction runs, so anything reacting can already
 * read the new data. Each check is a separate if rather than an else-if, so every matching branch
 * runs.
 */
namespace Shark
{
	public class GCSyncMissionMD
	{
		public static void Execute(object msg)
		{
			GC_Sync_MD vMsg = msg as GC_Sync_MD;
			if (vMsg == null)
			{
				return;
			}
			// The raw int index is cast to EMissionDataId without any range check.
			GameManager.gameManager.MissionManager.Missions.SetMissionDataById((EMissionDataId)vMsg.m_nIdx, vMsg.m_nData);
			if (vMsg.m_nIdx == (int)EMissionDataId.OnLine_StepComplete)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SetOnLineDone);
			}
			if (vMsg.m_nIdx == (int)EMissionDataId.EMDI_LastSignInDay)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SetDailyDone);
			}
			// the seven-day gift's claimed days: the open seven-day window (SevenGiftPanel) shows the claim
			if (vMsg.m_nIdx == (int)EMissionDataId.EMDI_SevenDayRewards)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_CheckSevenDayRedPoint);
			}
			if (vMsg.m_nIdx == 306)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
			}
            // For indexes 1024 and 1025, the equipment red point is rechecked only while the
            // MergeEquip function-open bit is set in FunctionOpen.
            if (vMsg.m_nIdx == 1024 || vMsg.m_nIdx == 1025)
            {
                if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)OpenFuncType.MergeEquip))
                {
                    GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
                }
			}
			// This range check and the two Wanbao range checks below include both end values.
			if (vMsg.m_nIdx >= (int)EMissionDataId.enumMDID_KingWabaoState_Begin && 
				vMsg.m_nIdx <= (int)EMissionDataId.enumMDID_KingWabaoState_End)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildDinnerStageCount,true);
			}
            if (vMsg.m_nIdx == (int)EMissionDataId.enumMDID_FengShouCity)
            {
                // The data value itself becomes the scene effect state, not a yes/no flag.
                GfxLogicBrige.Instance.SceneSpecialEffectState = vMsg.m_nData;
			}
			if (vMsg.m_nIdx == (int)EMissionDataId.enumMDID_WarFire)
			{
				GfxLogicBrige.Instance.SceneSpecialModelAndEffectState = vMsg.m_nData;
			}
            if (vMsg.m_nIdx == (int)EMissionDataId.enuMDID_ShenYuSC)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuSCCount);
            }
            if (vMsg.m_nIdx >= (int)EMissionDataId.enumMDID_Wanbao1_State && vMsg.m_nIdx <= (int)EMissionDataId.enumMDID_Wanbao5_State)//财宝加成状态
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateBaiWanState);
            }
            if (vMsg.m_nIdx >= (int)EMissionDataId.enumMDID_Wanbao1_State2 && vMsg.m_nIdx <= (int)EMissionDataId.enumMDID_Wanbao5_State2)//财宝开启状态
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateBaiWanState2);
            }
		}
	}
}
