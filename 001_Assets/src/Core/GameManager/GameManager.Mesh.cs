/*
 * Keeps the face-editing mesh helpers. While m_bChangeMeshData is set, UpdateMeshBones reapplies
 * the bones of each non-null helper. BeforeChangeScene empties this list and m_ComponentBases.
 */
using System.Collections.Generic;

/// <summary>
/// GameManager 记下的捏脸网格控制（MeshControlHelper），场景切换时随场景清掉。
/// </summary>
public partial class GameManager
{
	public List<MeshControlHelper> m_MeshCtrHelpers = new List<MeshControlHelper>();
	public bool m_bChangeMeshData = false;

	// 捏脸改骨骼数据时，在动画之后重新套用骨骼修改
	partial void UpdateMeshBones()
	{
		if (!m_bChangeMeshData)
		{
			return;
		}
		for (int i = 0; i < m_MeshCtrHelpers.Count; i++)
		{
			if (m_MeshCtrHelpers[i] != null)
			{
				m_MeshCtrHelpers[i].UpdateBones();
			}
		}
	}

	// 切换场景前：场景内挂的逻辑组件随场景销毁
	public void BeforeChangeScene()
	{
		m_ComponentBases.Clear();
		m_MeshCtrHelpers.Clear();
	}
}
