/*
 * The step overload reports only steps above the highest already reported, e.g. 2, 5, 3 sends 2
 * and 5; the command overload reports every call.
 */
using Shark;

/// <summary>
/// 设备激活统计：启动流程走到某一步时上报步骤号，设备激活时上报激活命令（渠道统计接口）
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

	public static void DeviceActivationMonitor(ReportCmd cmd)
	{
		ChanConnector.CustomizedEvent("DeviceActivation", cmd.ToString(), "");
	}
}
