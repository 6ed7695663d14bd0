using System.Text;

/// <summary>
/// 拼接器的扩展写法：sb.Recycle() 把 MyStrBuilder.Get() 借来的拼接器还回池里；
/// sb.ToRecycleString() 取出拼好的字符串，同时把拼接器还回池里。
/// </summary>
public static class StringBuilderExtensions
{
	public static void Recycle(this StringBuilder sb)
	{
		MyStrBuilder.Recycle(sb);
	}

	public static string ToRecycleString(this StringBuilder sb)
	{
		string result = sb.ToString();
		MyStrBuilder.Recycle(sb);
		return result;
	}
}
