/*
 * Holds post-effect switches on a singleton: box blur on or off with its iteration count, and the
 * camera to keep bloom off; this class draws nothing itself.
 */
using UnityEngine;

/// <summary>
/// 镜头后处理效果（界面背景模糊、泛光）的开关；画面效果本身由引擎绘制
/// </summary>
public class CameraEffectManager : MonoBehaviour
{
	public static CameraEffectManager instance;

	public bool m_bBoxBlur;
	public int m_nBlurIterations;
	public Camera m_BloomHiddenCamera;

	void Awake()
	{
		instance = this;
	}

	public void ShowBoxBlur(int iterations)
	{
		m_bBoxBlur = true;
		m_nBlurIterations = iterations;
	}

	public void HideBoxBlur()
	{
		m_bBoxBlur = false;
	}

	public void HideModblieBloom(Camera cam)
	{
		m_BloomHiddenCamera = cam;
	}

	void OnDestroy()
	{
		// The static is cleared only if it still points here, so an instance created later keeps
		// it.
		if (instance == this)
		{
			instance = null;
		}
	}
}
