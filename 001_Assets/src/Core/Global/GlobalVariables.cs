/*
 * One instance, created when the type is first used, holds IsClient. IsClient stays false until
 * something sets it.
 */
namespace Shark
{
	/// <summary>
	/// 客户端与服务器共用的全局量：NetworkSystem.Init 标明本进程是客户端。
	/// </summary>
	public class GlobalVariables
	{
		private static GlobalVariables s_Instance = new GlobalVariables();
		public static GlobalVariables Instance
		{
			get { return s_Instance; }
		}

		// 本进程是否是客户端
		public bool IsClient = false;
	}
}
