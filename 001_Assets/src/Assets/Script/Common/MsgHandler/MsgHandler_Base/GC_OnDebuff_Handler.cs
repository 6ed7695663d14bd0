/*
 * Applies a limit state change to the main player. The state is first recorded in StateData with
 * its duration, or with -1 when the message carries none, and the JinYong update or stop event is
 * raised. LimitId then sets one flag on the player object: ids 1, 8, 9 and 2 also stop movement
 * when the limit turns on, while 3 and 6 only set their flag. Nothing happens if there is no main
 * player.
 */
using Common;
using Games.LogicObj;

namespace Shark
{
	public class GC_OnDebuffHandler
	{
		public static void Execute(object msg)
		{
			GC_OnDebuff gC_OnDebuff = msg as GC_OnDebuff;
			if (gC_OnDebuff == null)
			{
				return;
			}
			Obj_MainPlayer obj_MainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
			if (!(obj_MainPlayer == null))
			{
				GameManager.gameManager.PlayerDataPool.StateData.ChangeLimitState((ELimitState)gC_OnDebuff.LimitId, gC_OnDebuff.LimitState, gC_OnDebuff.LimitStateDurationSpecified ? gC_OnDebuff.LimitStateDuration : (-1));
				if (gC_OnDebuff.LimitState)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateJinYongData);
				}
				else if (!gC_OnDebuff.LimitState && (gC_OnDebuff.LimitStateDurationSpecified ? gC_OnDebuff.LimitStateDuration : (-1)) <= 0)
				{
					// Reached only when the limit is lifted with no positive duration. A missing
					// duration counts as -1, so the stop event fires; a lifted state with duration
					// 30 fires neither event.
					CEventManager.Instance.FireEvent(EEventType.Event_StopJinYongData);
				}
				if (gC_OnDebuff.LimitId == 1)
				{
					if (gC_OnDebuff.LimitState && obj_MainPlayer.IsMoving)
					{
						obj_MainPlayer.StopMove();
					}
					obj_MainPlayer.IsStun = gC_OnDebuff.LimitState;
				}
				if (gC_OnDebuff.LimitId == 8)
				{
					if (gC_OnDebuff.LimitState && obj_MainPlayer.IsMoving)
					{
						obj_MainPlayer.StopMove();
					}
					obj_MainPlayer.IsFrozen = gC_OnDebuff.LimitState;
				}
				if (gC_OnDebuff.LimitId == 9)
				{
					if (gC_OnDebuff.LimitState && obj_MainPlayer.IsMoving)
					{
						obj_MainPlayer.StopMove();
					}
					obj_MainPlayer.IsImprisoned = gC_OnDebuff.LimitState;
				}
				if (gC_OnDebuff.LimitId == 2)
				{
					if (gC_OnDebuff.LimitState && obj_MainPlayer.IsMoving)
					{
						obj_MainPlayer.StopMove();
					}
					obj_MainPlayer.IsRoots = gC_OnDebuff.LimitState;
				}
				if (gC_OnDebuff.LimitId == 3)
				{
					obj_MainPlayer.IsSilence = gC_OnDebuff.LimitState;
				}
				if (gC_OnDebuff.LimitId == 6)
				{
					obj_MainPlayer.IsSeal = gC_OnDebuff.LimitState;
				}
			}
		}
	}
}
