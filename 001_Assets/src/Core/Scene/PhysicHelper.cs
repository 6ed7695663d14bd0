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
		if (camera == null)
		{
			return new RaycastHit[0];
		}
		return Physics.RaycastAll(camera.ScreenPointToRay(screenPos));
	}
}
