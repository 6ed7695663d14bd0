/*
 * Switches a trap's effect when it triggers. The target must be an Obj_Trap in the scene; its
 * EndEffectId is stopped before StartEffectId plays, and its model is hidden when IsHideModel is
 * set.
 */
using Common;
using Games.LogicObj;

namespace Shark
{
	public class GC_TrapTriggerEffectHandler
	{
		public static void Execute(object msg)
		{
			GC_TrapTriggerEffect gC_TrapTriggerEffect = msg as GC_TrapTriggerEffect;
			if (gC_TrapTriggerEffect == null)
			{
				return;
			}
			Obj_Trap obj_Trap = Singleton<ObjManager>.Instance.FindObjInScene(gC_TrapTriggerEffect.TrapObjId) as Obj_Trap;
			if (obj_Trap != null)
			{
				obj_Trap.StopEffect(gC_TrapTriggerEffect.EndEffectId, true);
				obj_Trap.PlayEffect(gC_TrapTriggerEffect.StartEffectId);
				if (gC_TrapTriggerEffect.IsHideModel)
				{
					obj_Trap.HideModel();
				}
			}
		}
	}
}
