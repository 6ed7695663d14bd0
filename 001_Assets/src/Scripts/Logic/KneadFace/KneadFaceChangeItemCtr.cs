using Shark;

/// <summary>
/// One slider of the face kneading (捏臉) tab: which part of the face it shapes (DataType) and its position
/// (0..1, 0.5 the default face). The kneading panel reads all sliders' values when the player confirms.
/// SetData puts a saved preset's value on it (FB_KneadFaceOfPrefab's FaceValueList); SetRandomData a random one.
/// </summary>
public class KneadFaceChangeItemCtr : ComponentBase
{
	public KneadFaceDataType DataType;

	// the last value the slider was set to (a preset's or a random one)
	public float m_Value = 0.5f;
	public bool m_IsRandom = false;

	private UIScrollBar m_ScrollBar;

	public override void Awake()
	{
		base.Awake();
		m_ScrollBar = GetComponentInChildren<UIScrollBar>();
	}

	private void Apply(float fValue)
	{
		if (fValue < 0f)
		{
			fValue = 0f;
		}
		else if (fValue > 1f)
		{
			fValue = 1f;
		}
		m_Value = fValue;
		if (m_ScrollBar == null)
		{
			m_ScrollBar = GetComponentInChildren<UIScrollBar>();
		}
		if (m_ScrollBar != null)
		{
			m_ScrollBar.value = fValue;
		}
	}

	// a preset's value is kept as the panel saves it (FaceParam: (slider - 0.5) * 30, -15..15)
	public void SetData(float fValue)
	{
		m_IsRandom = false;
		Apply(fValue / 30f + 0.5f);
	}

	public void SetRandomData(float fValue)
	{
		m_IsRandom = true;
		Apply(fValue);
	}
}
