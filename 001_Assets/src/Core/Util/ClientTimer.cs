/// <summary>
/// A minimum time between two actions: ResetTime marks the start (and the duration, unless it is given as -1).
/// </summary>
public class ClientTimer
{
	private float m_StartTime;
	private float m_Duration;

	public void ResetTime(float fStartTime, float fDuration)
	{
		m_StartTime = fStartTime;
		if (fDuration >= 0)
		{
			m_Duration = fDuration;
		}
	}

	public bool BiggerThanDuration(float fNowTime)
	{
		return fNowTime - m_StartTime >= m_Duration;
	}
}
