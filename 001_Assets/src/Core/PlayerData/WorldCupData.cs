/*
 * Keeps the last world cup message and the previous match's result taken from it; Fill replaces
 * both.
 */
using Shark;

/// <summary>
/// 世界杯竞猜：当前这场比赛的信息（GC_WorldCupData_Ret）和上一场的结果。
/// </summary>
public class WorldCupData
{
	public GC_WorldCupData_Ret MatchData = null;
	public GCLastMatchData LastMatchData = null;

	public void Fill(GC_WorldCupData_Ret data)
	{
		MatchData = data;
		LastMatchData = data != null ? data.LastMatchInfo : null;
	}
}
