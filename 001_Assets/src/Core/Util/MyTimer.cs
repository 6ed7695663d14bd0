/// <summary>
/// Lets something happen once every so many frames: BeginTimer sets the interval, CountingTimer answers true when it has passed.
/// </summary>
public class MyTimer
{
	private int m_Interval = -1;
	private int m_LastFrame = -1;

	public bool IsSetTimer()
	{
		return m_Interval >= 0;
	}

	public void BeginTimer(int nInterval)
	{
		m_Interval = nInterval;
		m_LastFrame = -1;
	}

	public bool CountingTimer(int nFrame)
	{
		if (m_LastFrame < 0 || nFrame - m_LastFrame >= m_Interval)
		{
			m_LastFrame = nFrame;
			return true;
		}
		return false;
	}
}
