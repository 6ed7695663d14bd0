/*
 * Stops a buff effect on a scene object. Messages whose target is not in the scene, or whose
 * effectId is not positive, do nothing. IsStopAll chooses between StopEffect with its flag set and
 * StopTargetIdFirstPlayEffect.
 */
using Common;
using Games.LogicObj;

namespace Shark
{
	public class GC_EndBuff_Effect_Handler
	{
		public static void Execute(object msg)
		{
			GC_EndBuff_Effect gC_EndBuff_Effect = msg as GC_EndBuff_Effect;
			if (gC_EndBuff_Effect == null)
			{
				return;
			}
			Obj obj = Singleton<ObjManager>.Instance.FindObjInScene(gC_EndBuff_Effect.targetId);
			if (obj == null)
			{
				return;
			}
			if (gC_EndBuff_Effect.effectId > 0)
			{
				if (gC_EndBuff_Effect.IsStopAll)
				{
					obj.StopEffect(gC_EndBuff_Effect.effectId, true);
				}
				else
				{
					obj.StopTargetIdFirstPlayEffect(gC_EndBuff_Effect.effectId);
				}
			}
		}
	}
}
