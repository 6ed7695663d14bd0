/*
 * FireEvent matches handlers by argument count and type, so the argument order here (object,
 * adjustment groups, skinned mesh target) must match the handler's parameters.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 捏脸模型上的变形脚本（引擎侧）：模型启用时把它的变形调整组和蒙皮网格交给热更层
/// （Gfx_OnCreateMeshControlHelper：挂上 MeshControlHelper，捏脸数据从它取），销毁时 Gfx_OnRemoveMeshControlHelper。
/// </summary>
public class MeshControl : MonoBehaviour
{
	public ModifyDataGroup[] modifyDataGroup = new ModifyDataGroup[0];
	public GameObject SkinMeshTarget;

	void Start()
	{
		GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_OnCreateMeshControlHelper, gameObject, modifyDataGroup, SkinMeshTarget);
	}

	void OnDestroy()
	{
		GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_OnRemoveMeshControlHelper, gameObject);
	}
}
