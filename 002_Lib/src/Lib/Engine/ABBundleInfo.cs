/*
 * Tracks one bundle's residency timing and the child bundles whose timing a preload refreshes.
 */
using System.Collections.Generic;

/// <summary>
/// 资源包信息：包路径，最近使用时间，至少驻留的时间，以及依赖它的子包
/// </summary>
public class ABBundleInfo
{
	public readonly string path;
	public float lastUseTime;
	public float minLifeTime;
	public readonly List<ABBundleInfo> children = new List<ABBundleInfo>();

	public ABBundleInfo(string bundlePath)
	{
		path = bundlePath;
	}

	/// <summary>
	/// 预加载结束后，让子包至少再驻留 lifeTime 秒
	/// </summary>
	public void ResetChildLifeTimeAfterPreload(float lifeTime)
	{
		for (int i = 0; i < children.Count; i++)
		{
			children[i].minLifeTime = lifeTime;
			// Children take the parent's last use time, not the current time, so their residency
			// counts from the parent's load.
			children[i].lastUseTime = lastUseTime;
		}
	}
}
