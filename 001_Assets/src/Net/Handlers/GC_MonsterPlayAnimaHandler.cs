/*
 * Plays the AnimaId animation on the character with ObjId in the current scene. An id with no
 * character in the scene is ignored.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;

// 场景: 怪物播放指定动作
public class GC_MonsterPlayAnimaHandler
{
	public static void Execute(object msg)
	{
		GC_MonsterPlayAnima vMsg = msg as GC_MonsterPlayAnima;
		if (vMsg == null)
		{
			return;
		}
		Obj_Character character = ObjManager.Instance.FindObjCharacterInScene(vMsg.ObjId);
		if (character == null)
		{
			return;
		}
		character.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, vMsg.AnimaId, true);
	}
}
