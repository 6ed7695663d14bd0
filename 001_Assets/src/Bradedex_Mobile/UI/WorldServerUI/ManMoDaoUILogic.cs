/// <summary>
/// 跨服界面的蛮魔岛分页：跨服界面（WorldServerUIControlcs）按分页挂上本页，
/// 切到本页时显示页面根节点，切走时隐藏（由分页框架调 OnComponentShow / OnComponentHide）。
/// </summary>
public class ManMoDaoUILogic : ComponentBase
{
	/// <summary>
	/// Switching to this page only activates its root object; nothing is reloaded, and it always
	/// returns true.
	/// </summary>
	public override bool OnComponentShow()
	{
		SetRootObjActive(true);
		return true;
	}

	public override bool OnComponentHide()
	{
		SetRootObjActive(false);
		return true;
	}
}
