/*
 * Component with two settings: Strength defaults to 0.5 and Center to (0.5, 0.5).
 */
using UnityEngine;

/// <summary>
/// 相机上的径向模糊（冲刺、选角转镜头时打开，enabled）。这里不画图，只保留开关和强度。
/// </summary>
public class ImageEffect_RadialBlur : MonoBehaviour
{
	public float Strength = 0.5f;
	public Vector2 Center = new Vector2(0.5f, 0.5f);
}
