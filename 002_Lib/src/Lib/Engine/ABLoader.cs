/*
 * Wraps one path: Load pulls it from Resources and stamps real time as its last use; Release drops
 * only the reference.
 */
using UnityEngine;

/// <summary>
/// 一个资源包的加载器：加载出的资源与包的信息（驻留时间）
/// </summary>
public class ABLoader
{
	public readonly ABBundleInfo bundleInfo;
	public Object asset;

	public ABLoader(string path)
	{
		bundleInfo = new ABBundleInfo(path);
	}

	public void Load()
	{
		asset = Resources.Load(bundleInfo.path);
		bundleInfo.lastUseTime = Time.realtimeSinceStartup;
	}

	public void Release()
	{
		asset = null;
	}
}
