/// <summary>
/// GameManager 的节电模式（PowerSavingModel），以及聚魂副本里显示镇魂塔数的排行界面（WuhunCheck：
/// 界面打开时记在这里，GC_JuHunCopyScene_Ret 塔数变化时刷新它；没打开时为 null）。
/// </summary>
public partial class GameManager
{
	/// <summary>
	/// Readonly: one model lives as long as the GameManager, and callers change its state, never
	/// swap the instance.
	/// </summary>
	private readonly PowerSavingModel m_PowerSavingModel = new PowerSavingModel();

	public PowerSavingModel PowerSavingModel
	{
		get { return m_PowerSavingModel; }
	}

	public CopySceneRankUILogic WuhunCheck { get; set; }
}
