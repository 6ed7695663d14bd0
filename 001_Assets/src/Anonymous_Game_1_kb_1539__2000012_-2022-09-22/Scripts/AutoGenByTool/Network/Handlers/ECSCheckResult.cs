// ECSCheckResult: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ECSCheckResult
	{
		ECR_CaptainOfflineCopySceneNotAllowed = 0,
		ECR_CaptainPreLvlPassFail = 1,
		ECR_CapVerIsLow = 2,
		ECR_CheckFail = 3,
		ECR_CopySceneNotOpened = 4,
		ECR_HasNoJob = 5,
		ECR_IsAFK = 6,
		ECR_IsFighting = 7,
		ECR_LevelNotEnough = 8,
		ECR_MateCapIsLow = 9,
		ECR_NoChallengeCount = 10,
		ECR_NotAllowedState = 11,
		ECR_PreLvlPassFail = 12,
		ECR_PreLvlPassInvalid = 13,
		ECR_SceneClassIDWrong = 14,
		ECR_SceneFullNotAllowed = 15,
		ECR_SceneInCD = 16,
		ECR_SceneNotAllowed = 17,
		ECR_SceneOfflineNotAllowed = 18,
		ECR_SelfCapIsLow = 19,
		ECR_SliverNotEnough = 20,
		ECR_TeamIsFull = 21,
		ECR_TrumpetNotEnough = 22,
		ECR_VipLevelNotEnough = 23,
		ECR_TodayCountReachMax = 24,
	}
}
