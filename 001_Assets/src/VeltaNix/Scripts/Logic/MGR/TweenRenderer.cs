using UnityEngine;

/// <summary>
/// Tweens the colour of a mesh's material (the renderer on the same object) from one colour to another, as NGUI's
/// tweens do for widgets: the destiny scene fades its stars out with it when they light up.
/// </summary>
public class TweenRenderer : UITweener
{
	public Color from = Color.white;
	public Color to = new Color(1f, 1f, 1f, 0f);

	private Renderer m_Renderer;

	private Renderer Target()
	{
		if (m_Renderer == null)
		{
			m_Renderer = GetComponent<Renderer>();
		}
		return m_Renderer;
	}

	public Color value
	{
		get
		{
			Renderer r = Target();
			return r != null && r.material != null ? r.material.color : from;
		}
		set
		{
			Renderer r = Target();
			if (r != null && r.material != null)
			{
				r.material.color = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Color.Lerp(from, to, factor);
	}
}
