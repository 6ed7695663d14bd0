/*
 * Keeps a cull distance for each of Unity's 32 layers and refills the array from the scene cull
 * parameters when asked.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主相机上的分层剔除：按场景画质参数（GfxLogicBrige.Instance.SceneCullParams，[0] 为最远距离）设置各层的剔除距离。
/// </summary>
public class LayerCulling : MonoBehaviour
{
	private const int LayerCount = 32;

	private float[] m_CullDistances = new float[LayerCount];
	public float[] CullDistances
	{
		get { return m_CullDistances; }
	}

	// 画质或场景变了：按新参数重设剔除距离（0 表示不按层剔除，用相机远裁剪面）
	public void UpdateCullDistances()
	{
		List<float> cullParams = GfxLogicBrige.Instance.SceneCullParams;
		// A null or empty list gives 0. Otherwise only element [0] is used, so parameters [80, 40]
		// set every layer to 80.
		float fDistance = cullParams != null && cullParams.Count > 0 ? cullParams[0] : 0f;
		for (int i = 0; i < LayerCount; i++)
		{
			m_CullDistances[i] = fDistance;
		}
	}
}
