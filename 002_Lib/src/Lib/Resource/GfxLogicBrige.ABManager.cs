using UnityEngine;

public partial class GfxLogicBrige
{
	private ABManager m_ABManager;

	// 资源加载管理：挂在常驻节点上，由引擎每帧驱动它执行队列里的加载任务
	public ABManager ABManager
	{
		get
		{
			if (m_ABManager == null)
			{
				GameObject go = new GameObject("ABManager");
				Object.DontDestroyOnLoad(go);
				m_ABManager = go.AddComponent<ABManager>();
			}
			return m_ABManager;
		}
	}
}
