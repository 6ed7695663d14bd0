/// <summary>
/// 下载地址配置。桌面上的包不连CDN：CDN地址为空
/// </summary>
public class URLConfig
{
	private static URLConfig s_Instance;

	public static URLConfig Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new URLConfig();
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// Starts empty and nothing here changes it, so GetCDNURL returns an empty string.
	/// </summary>
	private string m_CDNURL = string.Empty;

	public string GetCDNURL()
	{
		return m_CDNURL;
	}
}
