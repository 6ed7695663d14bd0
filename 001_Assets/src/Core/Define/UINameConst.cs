/// <summary>
/// 界面编号的另一种叫法（UIManager.ShowUI / CloseUI / GetUIByUIInfo 收的 int），与 UIInfo 里同名的编号相同。
/// </summary>
public static class UINameConst
{
	public const int equipCompoundPanel = UIInfo.equipCompoundPanel;
	public const int PrivilegeUI = UIInfo.PrivilegeUI;
	public const int ShowFunctionUI = UIInfo.ShowFunctionUI;
	public const int MainFuncButton = UIInfo.MainFuncButton;
}
