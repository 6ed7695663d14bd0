/*
 * Thin wrappers over Unity input, plus raycasts from a screen point through the main camera.
 * GetGameObjectsByRayCastPos builds on RaycastAll and keeps only hits whose collider has a
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 输入和射线（GameManager.PhysicHelper）：界面和场景拾取用的触摸、鼠标和从屏幕点发出的射线。
/// </summary>
public class PhysicHelper
{
	public Touch[] GetTouchs()
	{
		return Input.touches;
	}

	// 各触摸点的屏幕位置
	public Vector3[] GetTouchPoss()
	{
		Touch[] touches = Input.touches;
		Vector3[] poss = new Vector3[touches.Length];
		for (int i = 0; i < touches.Length; i++)
		{
			// Touch positions are 2D, so the assignment sets z to 0.
			poss[i] = touches[i].position;
		}
		return poss;
	}

	public Vector3 GetInputMousePostion()
	{
		return Input.mousePosition;
	}

	public bool GetMouseButtonDown(int nButton)
	{
		return Input.GetMouseButtonDown(nButton);
	}

	// 从主相机经过屏幕点的射线打到的所有物体
	public RaycastHit[] RaycastAll(Vector3 screenPos)
	{
		Camera camera = Camera.main;
		// Camera.main is null when no camera is tagged MainCamera; an empty array makes callers
		// see no hits.
		if (camera == null)
		{
			return new RaycastHit[0];
		}
		return Physics.RaycastAll(camera.ScreenPointToRay(screenPos));
	}

	// 从屏幕点发出的射线打到的所有物体
	public List<GameObject> GetGameObjectsByRayCastPos(Vector3 screenPos)
	{
		List<GameObject> lstObj = new List<GameObject>();
		RaycastHit[] hits = RaycastAll(screenPos);
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].collider != null && hits[i].collider.gameObject != null)
			{
				lstObj.Add(hits[i].collider.gameObject);
			}
		}
		return lstObj;
	}
}
