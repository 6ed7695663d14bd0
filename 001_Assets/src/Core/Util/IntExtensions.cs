/// <summary>
/// 数字的扩展写法：curCapital.GetExpString()，做的事同 Utils 的静态方法。
/// </summary>
public static class IntExtensions
{
	// 带小数的经验/数量文字（1.5萬）
	public static string GetExpString(this int nValue)
	{
		return Utils.GetExpString(nValue);
	}

	// 不带小数的经验/数量文字（15萬）
	public static string GetExpStringNoDot(this int nValue)
	{
		return Utils.GetExpStringNoDot(nValue);
	}
}
