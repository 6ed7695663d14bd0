/*
 * Fills story labels in order from the texts passed to SetLabel.
 */
using UnityEngine;

/// <summary>
/// 挂在剧情序列（uSequencer 预制体）根上：剧情开始前把要显示的文字（转职等级、门派、战甲赛季标签……）
/// 依次填进序列里的文字（m_Labels，未指定时取序列下的全部 UILabel，按层级顺序）。
/// </summary>
public class USSetLabel : MonoBehaviour
{
	public UILabel[] m_Labels;

	private UILabel[] Labels()
	{
		if (m_Labels == null || m_Labels.Length == 0)
		{
			// Falls back to every UILabel underneath, inactive ones included, and caches them in
			// m_Labels.
			m_Labels = GetComponentsInChildren<UILabel>(true);
		}
		return m_Labels;
	}

	/// <summary>第 i 个文字填 texts[i]</summary>
	public void SetLabel(params string[] texts)
	{
		UILabel[] labels = Labels();
		// Extra texts or extra labels are ignored, and null label slots are skipped.
		for (int i = 0; i < texts.Length && i < labels.Length; i++)
		{
			if (labels[i] != null)
			{
				labels[i].text = texts[i];
			}
		}
	}
}
