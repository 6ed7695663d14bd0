/*
 * Every LateUpdate, shows or hides all renderers under the effect. It tests the effect's position,
 * taken in the clipping panel's local space, against that panel's clip rectangle shifted by
 * clipOffset. The panel is found once from the parents and then cached. With no panel, or a clip
 * region of zero width or height, everything stays visible.
 */
using UnityEngine;

/// <summary>
/// 挂在界面特效上，让特效跟着所在滚动区（带裁剪的 UIPanel）一起被裁：Clip 按特效中心是否落在裁剪区内
/// 打开 / 关掉特效下的渲染器；SetLocalHeight 给出特效自身的高度（中心上下各半个高度都出了裁剪区才算在外面）。
/// </summary>
public class UIParticleClip : MonoBehaviour
{
	private float m_LocalHeight;
	private UIPanel m_Panel;

	public float LocalHeight
	{
		get { return m_LocalHeight; }
	}

	/// <summary>特效自身的高度（界面单位）</summary>
	public void SetLocalHeight(float height)
	{
		// Negative heights become 0; the test runs at once so the change shows without waiting a
		// frame.
		m_LocalHeight = Mathf.Max(0f, height);
		Clip();
	}

	private UIPanel FindClipPanel()
	{
		if (m_Panel == null)
		{
			m_Panel = NGUITools.FindInParents<UIPanel>(gameObject);
		}
		return m_Panel;
	}

	/// <summary>按裁剪区显示 / 隐藏特效</summary>
	public void Clip()
	{
		UIPanel panel = FindClipPanel();
		bool visible = true;
		if (panel != null)
		{
			Vector3 pos = panel.transform.InverseTransformPoint(transform.position);
			Vector4 clip = panel.baseClipRegion;
			Vector2 offset = panel.clipOffset;
			// Example: clip (0, 0, 400, 300), offset (0, -100), height 40 give centre y -100 and
			// half height 170, so visible y is -270..70 and x is -200..200; height widens only the
			// vertical range.
			if (clip.z > 0f && clip.w > 0f)
			{
				float halfW = clip.z * 0.5f;
				float halfH = clip.w * 0.5f + m_LocalHeight * 0.5f;
				float cx = clip.x + offset.x;
				float cy = clip.y + offset.y;
				visible = pos.x >= cx - halfW && pos.x <= cx + halfW && pos.y >= cy - halfH && pos.y <= cy + halfH;
			}
		}
		// includeInactive is true, so renderers under inactive children are also switched.
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
		{
			r.enabled = visible;
		}
	}

	private void LateUpdate()
	{
		Clip();
	}
}
