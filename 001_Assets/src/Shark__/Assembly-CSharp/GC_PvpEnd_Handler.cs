/// <summary>
/// Execute ignores its message: the body is empty and nothing changes.
/// </summary>
internal class GC_PvpEnd_Handler
{
	public static void Execute(object msg)
	{
	}
}
