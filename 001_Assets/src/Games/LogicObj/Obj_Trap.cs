/*
 * Builds a trap from its init data. Init puts it on the terrain with the server's direction,
 * prepares its effect component, starts loading the model and plays the start effect. The loaded
 * model arrives through OnLoadModelOver, which destroys the earlier model node if there is one.
 * HideModel only deactivates the current node.
 */
using UnityEngine;
using Shark;
using Games.LogicObj;
using Games.Scene;

/// <summary>
/// 场景里的陷阱（GC_Create_Trap 创建）：位置、朝向、放陷阱的对象、模型和开始特效；
/// 触发时（GC_TrapTriggerEffect）换特效，需要时藏起模型。
/// </summary>
public class Obj_Trap : Obj
{
	public int OwnerObjId = -1;
	public long OwnerGuid = -1;

	public bool Init(Obj_Trap_Init_Data initData)
	{
		if (initData == null)
		{
			return false;
		}
		m_ObjTransform = gameObject.transform;
		ServerID = initData.m_ServerID;
		ModelID = initData.ModelId;
		OwnerObjId = initData.m_OwnerObjId;
		OwnerGuid = initData.m_OwerGuid;
		// The server's x, y and z are passed through GetTerrainPosition, so the trap sits on the
		// ground that the client sees.
		m_ObjTransform.position = ActiveScene.GetTerrainPosition(new Vector3(initData.m_fX, initData.m_fY, initData.m_fZ));
		m_ObjTransform.localRotation = Utils.DirServerToClient(initData.m_fDir);

		// The effect component is added and initialised here so that PlayEffect at the end of Init
		// has something to play on.
		ObjEffectLogic = CheckAndAddComp<EffectLogic>(gameObject);
		InitEffect();

		// A model id of 0 or less skips the table lookup, and the trap then has no model.
		FB_CharModel charModel = initData.ModelId > 0 ? FB_CharModelProvider.Instance.GetDataById(initData.ModelId) : null;
		if (charModel != null)
		{
			ObjManager.ReloadModel(gameObject, charModel.ResPath, this, null, charModel.Id, OnLoadModelOver);
		}
		if (initData.EffectId > 0)
		{
			PlayEffect(initData.EffectId);
		}
		return true;
	}

	private void OnLoadModelOver(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		// A failed load keeps the current model node.
		if (resObj == null)
		{
			return;
		}
		if (ModelNode != null)
		{
			Object.Destroy(ModelNode);
		}
		ModelNode = resObj;
	}

	public void HideModel()
	{
		if (ModelNode != null)
		{
			ModelNode.SetActive(false);
		}
	}
}
