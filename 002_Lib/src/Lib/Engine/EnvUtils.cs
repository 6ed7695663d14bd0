/// <summary>
/// 编译环境开关：热更代码用它代替预编译宏。
/// 这里是桌面上的编辑器运行环境：UNITY_EDITOR、UNITY_STANDALONE 打开，没有移动平台与渠道SDK，
/// 账号由玩家自己输入，逻辑代码直接编译进程序（不走热更解释器）。
/// </summary>
public static class EnvUtils
{
	public static bool IsUnity_Editor()
	{
		// Each method returns a constant, so an answer never changes during a run; another
		// environment needs these return values edited.
		return true;
	}

	public static bool IsUNITY_STANDALONE()
	{
		return true;
	}

	public static bool IsDEVELOPMENT_BUILD()
	{
		// False, so code gated on a development build stays off here.
		return false;
	}

	public static bool IsUNITY_IOS()
	{
		return false;
	}

	public static bool IsUNITY_IPHONE()
	{
		return false;
	}

	public static bool IsUNITY_ANDROID()
	{
		// Every mobile platform check returns false, so mobile-only branches never run.
		return false;
	}

	public static bool IsIl2CPP_ARM64()
	{
		return false;
	}

	public static bool IsHotFix()
	{
		return false;
	}

	public static bool IsCustomAccout()
	{
		return true;
	}

	public static bool IsLyQQ()
	{
		return false;
	}

	public static bool IsLYZX()
	{
		return false;
	}

	public static bool ShowVoiceBtn()
	{
		return false;
	}

	public static bool IsCollectEditorRes()
	{
		return false;
	}

	public static bool IsEDITOR_ABMOD()
	{
		return false;
	}
}
