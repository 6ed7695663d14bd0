/*
 * Wraps the first Camera found on this object or its children, looked up once in Awake. Level
 * turns that camera on or off, and the other methods change its orthographic size, local position
 * and rotation. When no camera was found, none of them changes anything.
 */
using UnityEngine;

/// <summary>
/// 投影阴影：一台正交相机跟着主角往下照，投出角色与模型展示的影子
/// </summary>
public class ProjectorManager : MonoBehaviour
{
	public static ProjectorManager Instance;

	private const float DefaultSize = 8f;

	public Camera m_Camera;
	private bool m_bShowFakeObjShadow = true;

	// 阴影档位（画面设置）：0 关闭投影，只用角色脚下的圆形阴影；1 打开投影相机
	private int m_nLevel = 1;
	public int Level
	{
		get { return m_nLevel; }
		set
		{
			m_nLevel = value;
			if (m_Camera != null)
			{
				// Any level of 1 or more enables the camera, e.g. 2 behaves like 1.
				m_Camera.enabled = m_nLevel >= 1;
			}
		}
	}

	void Awake()
	{
		Instance = this;
		m_Camera = GetComponentInChildren<Camera>();
	}

	public void ChangeSize(float size = DefaultSize)
	{
		if (m_Camera != null)
		{
			m_Camera.orthographicSize = size;
		}
	}

	public void ResetCamera(float rotateX, float rotateY)
	{
		if (m_Camera != null)
		{
			m_Camera.transform.localPosition = Vector3.zero;
			m_Camera.transform.localEulerAngles = new Vector3(rotateX, rotateY, 0f);
			m_Camera.orthographicSize = DefaultSize;
		}
	}

	public void ChangeCamPos(float size, float xOffset, float zOffset, float yRotate)
	{
		if (m_Camera != null)
		{
			m_Camera.orthographicSize = size;
			// Keeps the current height and pitch; only x, z and yaw change, and roll is reset to
			// 0.
			m_Camera.transform.localPosition = new Vector3(xOffset, m_Camera.transform.localPosition.y, zOffset);
			m_Camera.transform.localEulerAngles = new Vector3(m_Camera.transform.localEulerAngles.x, yRotate, 0f);
		}
	}

	public bool ShowFakeObjShadow()
	{
		return m_bShowFakeObjShadow;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
