/*
 * Plain data holder pairing a GameObject with a modify type, start value, ranges and curve.
 */
using UnityEngine;
using Shark;

public class Gfx_ModifyData
{
	public GameObject name;

	public Gfx_ModifyType type;

	public float initialPos;

	public float upRange;

	public float downRange;

	public AnimationCurve curve;
}
