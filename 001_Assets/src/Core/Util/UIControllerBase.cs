/// <summary>
/// 界面控制器的实例登记：界面 Awake 时 SetInstance(this)，关掉时 SetInstance(null)；别处用 Instance() 找到开着的那个。
/// </summary>
public static class UIControllerBase<T> where T : class
{
	private static T m_Instance;

	public static T Instance()
	{
		return m_Instance;
	}

	public static void SetInstance(T vInstance)
	{
		m_Instance = vInstance;
	}
}
