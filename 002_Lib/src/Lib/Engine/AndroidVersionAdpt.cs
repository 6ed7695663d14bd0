/// <summary>
/// 安卓版本与渠道的适配判断（隐私政策弹窗、联想渠道）。桌面上不是安卓：都答否
/// </summary>
public static class AndroidVersionAdpt
{
	public static bool IsCanShowPrivacyPolicy()
	{
		// The privacy popup is shown only in Android builds.
		return EnvUtils.IsUNITY_ANDROID();
	}

	public static bool Is_LENOVO_Channel()
	{
		// ChanConnector.GetChannelName returns "pc" here, so this is false even on Android.
		return EnvUtils.IsUNITY_ANDROID() && ChanConnector.GetChannelName() == "lenovo";
	}
}
