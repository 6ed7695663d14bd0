/*
 * Texture counterpart of the gray sprite. SetGray saves the current colour and applies its luma
 * gray, ClearGary restores the saved colour, and repeated calls in the same state do nothing.
 */
using UnityEngine;

/// <summary>
/// 可置灰的贴图（Boss 头像等）：SetGray 把贴图显示成灰色（未解锁、已击杀……），ClearGary 恢复原色。与 GrayUISprite 同法。
/// </summary>
public class GrayUITexture : UITexture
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
		// For example, colour (0.5, 1, 0) gives 0.1495 + 0.587 = 0.7365 on all three channels.
		float gray = m_NormalColor.r * 0.299f + m_NormalColor.g * 0.587f + m_NormalColor.b * 0.114f;
		color = new Color(gray, gray, gray, m_NormalColor.a);
	}

	public void ClearGary()
	{
		if (!m_bGray)
		{
			return;
		}
		m_bGray = false;
		color = m_NormalColor;
	}
}
