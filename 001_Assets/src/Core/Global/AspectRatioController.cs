/// <summary>
/// 桌面窗口控制（保持窗口宽高比，管窗口的关闭按钮）。
/// IsCanQuit：关窗口能否退出程序；主界面建好后（NewMianUIControlLogic.Awake）才允许，加载和登录过程中关窗口不退出。
/// </summary>
public class AspectRatioController
{
	private static AspectRatioController m_Inst;

	/// <summary>
	/// Created lazily on first read. IsCanQuit starts false until something sets it.
	/// </summary>
	public static AspectRatioController Inst
	{
		get
		{
			if (m_Inst == null)
			{
				m_Inst = new AspectRatioController();
			}
			return m_Inst;
		}
	}

	public bool IsCanQuit { get; set; }
}
