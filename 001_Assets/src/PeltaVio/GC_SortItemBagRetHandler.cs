/*
 * Applies a bag sort reply to the main player with SortItemRet, then fires Event_SortItemBag with
 * the warehouse index. With no main player, the reply is dropped.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class GC_SortItemBagRetHandler
{
	public static void Execute(object msg)
	{
		GC_SortItemBag_Ret gC_SortItemBag_Ret = msg as GC_SortItemBag_Ret;
		if (gC_SortItemBag_Ret == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.SortItemRet(gC_SortItemBag_Ret.SortResult, gC_SortItemBag_Ret.WarehouseIndex);
			CEventManager.Instance.FireEvent(EEventType.Event_SortItemBag, gC_SortItemBag_Ret.WarehouseIndex);
		}
	}
}
