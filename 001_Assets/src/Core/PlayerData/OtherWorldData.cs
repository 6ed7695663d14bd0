using System.Collections.Generic;
using Shark;

/// <summary>
/// 跨服（异界）数据：各世界服务器的概况（GC_WorldServerList_Ret）和神域的等级（神域、世界 BOSS 按它挑刷新等级）。
/// </summary>
public class OtherWorldData
{
	public List<WorldServerInfo> WorldServerList = new List<WorldServerInfo>();

	// 神域等级：BOSS 表里 RefreshLevel 与它相同的 BOSS 才在本服刷新
	public int ShenYuLevel = 0;

	public void FillWorldServerList(List<WorldServerInfo> lstServer)
	{
		WorldServerList.Clear();
		if (lstServer != null)
		{
			WorldServerList.AddRange(lstServer);
		}
	}
}
