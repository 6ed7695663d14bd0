/*
 * Named set of Gfx_ModifyData entries sharing one value, shown as a 0–1 Inspector slider.
 */
using System;
using UnityEngine;

public class Gfx_ModifyDataGroup
{
	public string name;

	public Gfx_ModifyData[] modifys;

	[Range(0f, 1f)]
	public float value = 0.5f;
}
