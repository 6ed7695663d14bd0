/*
 * Each frame, spins every child about its local Y axis, scaled by frame time.
 */
using UnityEngine;

/// <summary>
/// 挂在魂环模型（Prefab/Model/Hunhuan）根上：展示时让各个魂环（根下的子物体）绕竖轴转动，相邻的魂环反向，
/// 越外圈越慢。SoulPowerManager 加载模型后取到它。
/// </summary>
public class SoulPowerMoveControl : MonoBehaviour
{
	/// <summary>最内圈的转速（度/秒）</summary>
	public float m_RotateSpeed = 30f;

	private void Update()
	{
		Transform trans = transform;
		for (int i = 0; i < trans.childCount; i++)
		{
			// With 30: child 0 gets 30, child 1 −15, child 2 10 degrees per second.
			float speed = m_RotateSpeed / (i + 1) * (i % 2 == 0 ? 1f : -1f);
			trans.GetChild(i).Rotate(0f, speed * Time.deltaTime, 0f);
		}
	}
}
