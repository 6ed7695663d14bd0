/*
 * Applies a server-sent HpMax either to a character found in the scene or, if none is found, to a
 * showing NPC's init data. Both paths also set current HP to the same value.
 */
using GameData;
using LitJson;

public class GC_UpdateObjHpMax_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_UpdateObjHpMax gC_UpdateObjHpMax = msg as Shark.GC_UpdateObjHpMax;
		if (gC_UpdateObjHpMax == null)
		{
			return;
		}
		Games.LogicObj.Obj_Character obj_Character = Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_UpdateObjHpMax.ObjId);
		if (obj_Character == null)
		{
			// With no scene character and no init data, the message is dropped.
			Obj_Init_Data initDataFromShowingNpc = Singleton<ObjManager>.GetInstance().GetInitDataFromShowingNpc(gC_UpdateObjHpMax.ObjId);
			if (initDataFromShowingNpc != null)
			{
				initDataFromShowingNpc.m_nCurHp = gC_UpdateObjHpMax.HpMax;
				initDataFromShowingNpc.m_nHpMax = gC_UpdateObjHpMax.HpMax;
			}
			return;
		}
		obj_Character.BaseAttr.CurHp = gC_UpdateObjHpMax.HpMax;
		obj_Character.BaseAttr.HpMax = gC_UpdateObjHpMax.HpMax;
	}
}
