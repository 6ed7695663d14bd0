/// <summary>
/// 界面编号的另一种叫法（UIManager.ShowUI / CloseUI / GetUIByUIInfo 收的 int）。这几个界面 UIInfo 里没有，
/// 编号接在 UIInfo 的最后一个（510）之后。
/// </summary>
public static class UINameConst
{
	public const int equipCompoundPanel = UIInfo.equipCompoundPanel;
	public const int PrivilegeUI = UIInfo.PrivilegeUI;
	public const int ShowFunctionUI = 328; // logic ShowFunctionUI
	public const int MainFuncButton = UIInfo.MainFuncButton;
}
