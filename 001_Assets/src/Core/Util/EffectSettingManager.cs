/*
 * Holds two effect settings on one lazily created instance: the effect level, starting at High,
 * and a main-UI effect alpha kept within 0 to 1.
 */
using Shark;

/// <summary>
/// 特效设置：当前的特效档位（高、中、低，设置界面改它）和主界面特效的整体透明度。
/// </summary>
public class EffectSettingManager
{
	private static EffectSettingManager m_Instance;

	public static EffectSettingManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new EffectSettingManager();
			}
			return m_Instance;
		}
	}

	private EffectMode m_CurrentSetting = EffectMode.High;
	private float m_MainUIEffectAlpha = 1f;

	public EffectMode CurrentSetting
	{
		get { return m_CurrentSetting; }
		set { m_CurrentSetting = value; }
	}

	public float MainUIEffectAlpha
	{
		get { return m_MainUIEffectAlpha; }
		set
		{
			// Out-of-range values are clamped, so 1.5 stores 1 and -0.2 stores 0.
			if (value < 0f)
			{
				value = 0f;
			}
			else if (value > 1f)
			{
				value = 1f;
			}
			m_MainUIEffectAlpha = value;
		}
	}
}
