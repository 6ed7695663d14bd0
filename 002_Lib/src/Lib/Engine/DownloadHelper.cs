/// <summary>
/// 下载辅助：给地址加时间戳，绕过CDN与浏览器缓存
/// </summary>
public static class DownloadHelper
{
	public static string AddTimestampToUrl(string url)
	{
		// Uses & if a query string already exists and ? otherwise; Ticks differs on each call.
		string sep = url.Contains("?") ? "&" : "?";
		return url + sep + "t=" + System.DateTime.Now.Ticks;
	}
}
