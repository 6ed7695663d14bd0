/*
 * Plays an effect on the scene character named by MonObjId, doing nothing when that character is
 * missing or EffId is unspecified.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class GC_PlayDropEffHandler
{
	public static void Execute(object msg)
	{
		GC_PlayDropEff gc_PlayDropEff = msg as GC_PlayDropEff;
		if (gc_PlayDropEff == null)
		{
			return;
		}
		Obj_Character obj_Character = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gc_PlayDropEff.MonObjId);
		if (obj_Character == null)
		{
			return;
		}
		if (gc_PlayDropEff.EffIdSpecified)
		{
			obj_Character.PlayEffect(gc_PlayDropEff.EffId, null, null, null);
		}
	}
}
