/// <summary>
/// 消息框的优先级（MessageBoxLogic.OpenOKCancelCountDownBox 的参数；-1 为不指定）
/// </summary>
public enum MessageBoxPriority
{
	None = -1,
	Normal = 0,
	High = 1,
}
