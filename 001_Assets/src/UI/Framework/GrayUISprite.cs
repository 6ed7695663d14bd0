/*
 * Sprite that saves its colour when grayed and restores it on ClearGray. Both calls do nothing
 * when already in that state, so the saved colour is never overwritten by the gray one.
 */
using UnityEngine;

/// <summary>
/// 可置灰的图片：SetGray 把图片显示成灰色（不可用、未解锁、已过期……），ClearGray / SetNormal 恢复原色。
/// </summary>
public class GrayUISprite : UISprite
{
	private bool m_bGray;
	private Color m_NormalColor = Color.white;

	public bool IsGray
	{
		get { return m_bGray; }
	}

	public void SetGray()
	{
		if (m_bGray)
		{
			return;
		}
		m_NormalColor = color;
		m_bGray = true;
		// Luma weights: pure red (1,0,0) becomes 0.299 on each channel, and alpha is kept.
		float gray = m_NormalColor.r * 0.299f + m_NormalColor.g * 0.587f + m_NormalColor.b * 0.114f;
		color = new Color(gray, gray, gray, m_NormalColor.a);
	}

	public void ClearGray()
	{
		if (!m_bGray)
		{
			return;
		}
		m_bGray = false;
		color = m_NormalColor;
	}

	public void SetNormal()
	{
		ClearGray();
	}
}
