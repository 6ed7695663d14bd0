/*
 * Applies a server reply about activity avatars. The reply is first written into the player data
 * pool, and then its Type chooses what follows. Type 0 only raises the level-up and red-point
 * events. Types 1 and 3 swap the main player's model from the old avatar id to the current one,
 * and type 2 only hides the old one. Any other Type stops after the data pool update.
 */
using Common;

namespace Shark
{
	public class GC_ActivityAvatar_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_ActivityAvatar_Ret tGC_ActivityAvatar_Ret = msg as GC_ActivityAvatar_Ret;
			if (tGC_ActivityAvatar_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.FillActivityAvatarData(tGC_ActivityAvatar_Ret);
			// Integer division turns ChangeJobId into a zero-based job index, e.g. 20 / 10 - 1 =
			// 1, and 25 / 10 - 1 = 1 as well.
			int job = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 - 1;
			switch (tGC_ActivityAvatar_Ret.Type)
			{
			case 0:
				CEventManager.Instance.FireEvent(EEventType.Event_AfterAvatarLevelUp);
				CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
				break;
			case 1:
				// The pool was filled above, so both avatar ids read here come from this reply;
				// the old one is hidden before the current one is shown.
				Singleton<ObjManager>.Instance.MainPlayer.HideActivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.OldAvatarId, job);
				Singleton<ObjManager>.Instance.MainPlayer.ShowAvtivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId, job);
				CEventManager.Instance.FireEvent(EEventType.Event_AfterAvatarChangeModel);
				break;
			case 2:
				Singleton<ObjManager>.Instance.MainPlayer.HideActivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.OldAvatarId, job);
				CEventManager.Instance.FireEvent(EEventType.Event_AfterAvatarHideModel);
				break;
			case 3:
				Singleton<ObjManager>.Instance.MainPlayer.HideActivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.OldAvatarId, job);
				Singleton<ObjManager>.Instance.MainPlayer.ShowAvtivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId, job);
				CEventManager.Instance.FireEvent(EEventType.Event_AfterAvatarUnLockNewModel);
				break;
			}
		}
	}
}
