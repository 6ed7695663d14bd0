/*
 * Plain data holder with public fields and no behaviour; name holds a GameObject, not a string.
 */
using UnityEngine;

/// <summary>
/// 捏脸/变形的一项调整：调整的骨骼，调整方式，初始位置与上下范围，调整曲线（美术在剧情与模型上配置）
/// </summary>
public class ModifyData
{
	public GameObject name;
	public int type;
	public float initialPos;
	public float upRange;
	public float downRange;
	public AnimationCurve curve;
}
