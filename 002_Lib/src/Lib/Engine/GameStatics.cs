/// <summary>
/// 设备激活统计：启动流程走到某一步时上报步骤号（渠道统计接口）
/// </summary>
public static class GameStatics
{
	private static int s_LastStep;

	public static void DeviceActivationMonitor(int step)
	{
		if (step <= s_LastStep)
		{
			return;
		}
		s_LastStep = step;
		ChanConnector.CustomizedEvent("DeviceActivation", step.ToString(), "");
	}
}
