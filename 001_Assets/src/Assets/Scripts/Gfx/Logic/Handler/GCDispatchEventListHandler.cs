/*
 * Raises Event_SetNpcScriptRequst with a GC_DispatchEventList's item list and isMain flag. It does
 * so only when the message's NPC is in the scene and lies under 3 units from the main player in
 * 2D.
 */
using Games.LogicObj;

namespace Shark
{
	public class GCDispatchEventListHandler
	{
		public static void Execute(object msg)
		{
			GC_DispatchEventList vMsg = msg as GC_DispatchEventList;
			if (vMsg == null)
			{
				return;
			}
			Obj_Character npc = ObjManager.GetInstance().FindObjCharacterInScene(vMsg.npcId) as Obj_NPC;
			if (npc == null)
			{
				return;
			}
			if (MyUtility.GetDistance2D(npc.Position, ObjManager.GetInstance().MainPlayer.Position) < 3f)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SetNpcScriptRequst, vMsg.itemList, vMsg.isMain);
			}
		}
	}
}
