// eExpCSUIType: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: the copy scene HUD's buttons (CopySceneRankUILogic.OnBtnClick) open the window with
// Event_OpenExpCSUI 3 (ExpEncourageBtn), 4 (ExpPotionBtn), 5 (ExpShouHuBtn); End follows them.

namespace Shark
{
	public enum eExpCSUIType
	{
		Encourage = 3,
		Potion = 4,
		ShouHua = 5,
		End = 6,
	}
}
