/*
 * Plain data holder for one timed activity entry; it has no methods, so callers fill and check
 * every field.
 */
using System;
using Shark;

/// <summary>
/// 右上活动菜单里一个按配置时间开关的活动入口：活动编号、开始与结束时间、需要的功能开放编号与任务标记
/// （EFOID_MAX / EMFID_MAX 表示不需要）。TopRightActivityMenuUILogic 按它定时加上或去掉入口。
/// </summary>
public class AcBaseMenu
{
	public int AcID;
	public DateTime tStart;
	public DateTime tEnd;
	/// <summary>
	/// Unless a caller assigns them, these defaults leave the entry without an unlock or mission
	/// gate.
	/// </summary>
	public EFunctionOpenID funcOpenId = EFunctionOpenID.EFOID_MAX;
	public EMissionFlagId mfId = EMissionFlagId.EMFID_MAX;
}
