/*
 * Shows a ShouHu on the Obj_OtherPlayer found by the message's object ID.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class GC_ShowShouHuHandler
{
	public static void Execute(object msg)
	{
		GC_ShowShouHu gC_ShowShouHu = msg as GC_ShowShouHu;
		if (gC_ShowShouHu == null)
		{
			return;
		}
		Obj_OtherPlayer obj_OtherPlayer = Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_ShowShouHu.ObjId) as Obj_OtherPlayer;
		if (obj_OtherPlayer == null)
		{
			return;
		}
		// For other players the second ShowShouHu argument is false. For the main player it is the
		// negated KUIHUODIANREWARD mission flag, so it is true only while that flag is unset.
		bool bPreView = true;
		if (Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_ShowShouHu.ObjId) is Obj_MainPlayer)
		{
			bPreView = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_KUIHUODIANREWARD);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
		}
		obj_OtherPlayer.ShowShouHu(gC_ShowShouHu.ShouHuId, !bPreView);
	}
}
