/*
 * Ends the ShouHu display on the Obj_OtherPlayer found by the message's object ID. When a second
 * lookup of that ID yields the main player, it also refreshes the ShouHu info view.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class GC_EndShouHuHandler
{
	public static void Execute(object msg)
	{
		GC_EndShouHu gC_EndShouHu = msg as GC_EndShouHu;
		if (gC_EndShouHu != null)
		{
			Obj_OtherPlayer obj_OtherPlayer = Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_EndShouHu.ObjId) as Obj_OtherPlayer;
			if (obj_OtherPlayer != null)
			{
				obj_OtherPlayer.EndShouHu(true);
				if (Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_EndShouHu.ObjId) is Obj_MainPlayer)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
				}
			}
		}
	}
}
