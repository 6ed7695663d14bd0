/// <summary>
/// 资源加载任务的基类：加到 ABManager 的队列里，轮到它时调用 Execute，加载完成后 IsDone 为真
/// </summary>
public abstract class LoadTask
{
	public string m_strPath;
	public bool IsDone;

	protected LoadTask(string path)
	{
		m_strPath = path;
	}

	public abstract void Execute();
}
