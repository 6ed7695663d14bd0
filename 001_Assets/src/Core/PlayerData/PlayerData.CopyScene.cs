/// <summary>
/// 副本与场景：评价、结束时间、剧情场景、爬塔、天命副本、个人 BOSS、星域副本、位面。
/// </summary>
public partial class PlayerData
{
	// 副本结算的评价（0 起，越小越好；界面按它点亮星星）
	public int CopySceneEvaluetion = 0;
	// 当前副本的结束时间（Ticks）
	public long CurCopySceneEndTime = 0;
	// 剧情场景与已通关的副本（位标记）
	public int CurStorySceneId = -1;
	public long CopyScenePass = 0;
	// 阵营
	public int BattleCamp = 0;
	// 位面：0 表示不在位面里
	public int DimensionId = 0;
	// 完成了特殊任务（切场景时播特殊的加载效果）
	public bool FinishSpecMission = false;

	// 爬塔：挑战的层、是否刚挑战成功、红点、新手引导中
	public int CurTowerId = 0;
	public bool IsTowerSuccess = false;
	public bool IsTowerRedPoint = false;
	public bool IsOnTowerGuide = false;

	// 天命副本：断线重连回来、镜头动画已播完
	public bool IsDestinyCopySceneReconnect = false;
	public bool IsOverDestinyCopySceneCameraAnim = false;

	// 退出免费/个人 BOSS 副本后要打开的界面（3、4），-1 表示没有
	public int FreeAndPersonBossFlag = -1;
	// 从星域副本退出
	public bool IsQuitFromXingYuCopyScene = false;
	// 在金币副本里
	public bool IsInMoneyCopyScene = false;
}
