namespace Shark
{
	/// <summary>
	/// 打开邀请宾客界面
	/// </summary>
	public class GC_OpenYaoQingBinKePanel_RetHandler
	{
		public static void Execute(object msg)
		{
		}
	}
}
