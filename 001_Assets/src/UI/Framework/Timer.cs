/// <summary>
/// 一个计时器：延时 fTime 秒后每 fInterval 秒回调一次 func，共 nCount 次（-1 为不限），次数用完时回调 endFunc。
/// 由 TimerManager 推进；属于某个界面组件的计时器在组件销毁后不再回调。
/// </summary>
public class Timer
{
	public delegate void ProcessOnceCallBack(object param);

	public int id;
	public float fLeftTime;
	public float fInterval;
	public int nLeftCount;
	public bool bUpdateWhilePaused;
	public ProcessOnceCallBack func;
	public object param;
	public ProcessOnceCallBack endFunc;
	public object endParam;
	public ComponentBase owner;
	public bool bHasOwner;

	/// <summary>推进 fDelta 秒；返回是否已结束</summary>
	public bool Tick(float fDelta)
	{
		// If a timer had an owner component that has since been destroyed, the timer ends at once
		// and endFunc is never called.
		if (bHasOwner && owner == null)
		{
			return true;
		}
		fLeftTime -= fDelta;
		// After a long frame this loop catches up, firing once per elapsed interval. Example:
		// fLeftTime -0.5 with fInterval 0.2 fires three times and leaves 0.1.
		while (fLeftTime <= 0f)
		{
			if (func != null)
			{
				func(param);
			}
			// A count of zero or below never decreases, so the timer repeats forever. endFunc runs
			// only when a positive count reaches zero.
			if (nLeftCount > 0)
			{
				nLeftCount--;
				if (nLeftCount == 0)
				{
					if (endFunc != null)
					{
						endFunc(endParam);
					}
					return true;
				}
			}
			// With no interval, the timer fires once on every later Tick.
			if (fInterval <= 0f)
			{
				fLeftTime = 0f;
				break;
			}
			fLeftTime += fInterval;
		}
		return false;
	}
}
