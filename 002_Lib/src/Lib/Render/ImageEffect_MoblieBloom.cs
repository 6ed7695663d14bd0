/*
 * Component with two settings: Intensity defaults to 1 and Threshold to 0.5.
 */
using UnityEngine;

/// <summary>
/// 主相机上的泛光后处理：画面设置里开关（enabled）。这里不画图，只保留开关状态。
/// </summary>
public class ImageEffect_MoblieBloom : MonoBehaviour
{
	public float Intensity = 1f;
	public float Threshold = 0.5f;
}
