/// <summary>
/// 任务与NPC对话用到的标记。
/// </summary>
public partial class PlayerData
{
	// GM关闭了所有界面（名字板随之隐藏），NPC对话关闭时恢复
	public bool IsClosingAllUIByGM = false;
}
