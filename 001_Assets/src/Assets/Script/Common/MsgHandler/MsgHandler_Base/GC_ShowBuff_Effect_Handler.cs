/*
 * Plays a buff effect on a scene object. When the target is not in the scene, the effect id is
 * added to the init data of a showing NPC with that id, if one exists. Otherwise a positive
 * effectId is played; when both posX and posZ are present, it is placed through the SetEffectPos
 * callback.
 */
using Common;
using Games.LogicObj;
using Games.Scene;
using UnityEngine;

namespace Shark
{
	public class GC_ShowBuff_Effect_Handler
	{
		public static void Execute(object msg)
		{
			GC_ShowBuff_Effect gC_ShowBuff_Effect = msg as GC_ShowBuff_Effect;
			if (gC_ShowBuff_Effect == null)
			{
				return;
			}
			Obj obj = Singleton<ObjManager>.Instance.FindObjInScene(gC_ShowBuff_Effect.targetId);
			if (obj == null)
			{
				Obj_Init_Data initDataFromShowingNpc = Singleton<ObjManager>.Instance.GetInitDataFromShowingNpc(gC_ShowBuff_Effect.targetId);
				if (initDataFromShowingNpc != null)
				{
					initDataFromShowingNpc.EffectList.Add(gC_ShowBuff_Effect.effectId);
				}
			}
			else if (gC_ShowBuff_Effect.effectId > 0)
			{
				if (gC_ShowBuff_Effect.posXSpecified && gC_ShowBuff_Effect.posZSpecified)
				{
					obj.PlayEffect(gC_ShowBuff_Effect.effectId, SetEffectPos, new Vector3(gC_ShowBuff_Effect.posX, 0f, gC_ShowBuff_Effect.posZ));
				}
				else
				{
					obj.PlayEffect(gC_ShowBuff_Effect.effectId);
				}
			}
		}

		/// <summary>
		/// Callback for PlayEffect that ignores a null object or a pos that is not a boxed Vector3.
		/// Otherwise it snaps the (x, 0, z) point onto the terrain through
		/// ActiveScene.GetTerrainPosition.
		/// </summary>
		public static void SetEffectPos(GameObject go, object pos)
		{
			if (!(go == null) && pos is Vector3)
			{
				Vector3 newPos = (Vector3)pos;
				go.transform.position = ActiveScene.GetTerrainPosition(newPos);
			}
		}
	}
}
