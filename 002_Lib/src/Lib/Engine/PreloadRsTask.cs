/// <summary>
/// 预加载资源任务：先把资源包加载进来留用（图集、模型），不实例化
/// </summary>
public class PreloadRsTask : LoadTask
{
	public readonly ABLoader m_ABLoader;
	public uint m_nPriority;

	public PreloadRsTask(string path, uint priority = 0)
		: base(path)
	{
		m_nPriority = priority;
		// Created here, so m_ABLoader exists before Execute; Execute only loads it and marks the
		// task done.
		m_ABLoader = new ABLoader(path);
	}

	public override void Execute()
	{
		m_ABLoader.Load();
		IsDone = true;
	}
}
