/// <summary>
/// One shared instance of T, made on first use: Singleton&lt;ObjManager&gt;.Instance, or TipsManager.Instance for a class that derives from it.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T m_Instance;
	private static readonly object m_Lock = new object();

	public static T Instance
	{
		get
		{
			if (m_Instance == null)
			{
				lock (m_Lock)
				{
					if (m_Instance == null)
					{
						m_Instance = new T();
					}
				}
			}
			return m_Instance;
		}
	}

	public static T GetInstance()
	{
		return Instance;
	}
}
