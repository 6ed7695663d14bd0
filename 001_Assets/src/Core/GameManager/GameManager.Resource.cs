/// <summary>
/// GameManager 与资源加载：引擎端的 ABManager 和预加载。
/// </summary>
public partial class GameManager
{
	// 资源加载由引擎端的 ABManager 负责
	public ABManager ABManager
	{
		get { return GfxLogicBrige.Instance.ABManager; }
	}

	private PreLoadMgr m_PreLoadMgr = new PreLoadMgr();
	public PreLoadMgr PreLoadMgr
	{
		get { return m_PreLoadMgr; }
	}
}
