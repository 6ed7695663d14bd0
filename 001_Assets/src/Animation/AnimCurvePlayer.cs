/*
 * Moves a transform along an artist-set curve. BeginAnim takes curve nId from the target's
 * AttributeList and records the start position, start time and the time of the last key. Each
 * UpdateAnim call then lifts the target by the curve value at the elapsed time.
 */
using UnityEngine;

/// <summary>
/// 按曲线移动一个对象：曲线是美术配在目标上的（目标 AttributeList 的 m_lstAnimCurve，nId 为下标），
/// 曲线值是目标相对起点抬起的高度，横轴是秒。主角每帧调用 UpdateAnim，曲线走完即结束。
/// </summary>
public class AnimCurvePlayer
{
	private Transform m_Target;
	private AnimationCurve m_Curve;
	private Vector3 m_StartPos;
	private float m_fStartTime;
	private float m_fLength;

	public void BeginAnim(int nId, Transform target)
	{
		// Cleared first, so a rejected call also stops any curve that is already running.
		m_Target = null;
		m_Curve = null;
		if (target == null)
		{
			return;
		}
		AttributeList attrList = target.GetComponent<AttributeList>();
		if (attrList == null || nId < 0 || nId >= attrList.m_lstAnimCurve.Count)
		{
			return;
		}
		AnimationCurve curve = attrList.m_lstAnimCurve[nId];
		if (curve == null || curve.length == 0)
		{
			return;
		}
		m_Target = target;
		m_Curve = curve;
		m_StartPos = target.localPosition;
		m_fStartTime = Time.time;
		// The length is the last key's time: keys at 0 and 1.5 give a 1.5 s run.
		m_fLength = curve[curve.length - 1].time;
	}

	public void UpdateAnim()
	{
		if (m_Curve == null || m_Target == null)
		{
			return;
		}
		float fTime = Time.time - m_fStartTime;
		if (fTime >= m_fLength)
		{
			fTime = m_fLength;
		}
		m_Target.localPosition = m_StartPos + Vector3.up * m_Curve.Evaluate(fTime);
		// After the clamped end frame lands exactly on the last key, the state is cleared so later
		// calls do nothing.
		if (fTime >= m_fLength)
		{
			m_Curve = null;
			m_Target = null;
		}
	}
}
