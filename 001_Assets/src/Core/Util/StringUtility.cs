/// <summary>
/// Joins the texts of its arguments.
/// </summary>
public static class StringUtility
{
	public static string Contact(params object[] args)
	{
		return string.Concat(args);
	}
}
