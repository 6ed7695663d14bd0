/*
 * Holds an index and a world position for one path point. Awake fetches the attribute list but
 * keeps nothing from it.
 */
using System;
using Enums;
using Shark;
using UnityEngine;

public class TruePathPointData : ComponentBase
{
	public int Index
	{
		get
		{
			return this.m_Index;
		}
		set
		{
			this.m_Index = value;
		}
	}

	public Vector3 WorldPos
	{
		get
		{
			return this.m_vecWorldPos;
		}
		set
		{
			this.m_vecWorldPos = value;
		}
	}

	public override void Awake()
	{
		this.SetAttributes();
	}

	private void SetAttributes()
	{
		base.GetAttrList();
	}

	public int m_Index;

	public Vector3 m_vecWorldPos;
}
