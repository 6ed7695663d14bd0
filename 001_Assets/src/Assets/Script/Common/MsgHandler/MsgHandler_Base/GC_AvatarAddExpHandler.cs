/*
 * Applies avatar experience gains: it stores the new level and exp, raises Event_AddAvatarExp with
 * the IsDecompose flag, and may open the level-up panel.
 */
using Common;

namespace Shark
{
	public class GC_AvatarAddExpHandler
	{
		public static void Execute(object msg)
		{
			GC_AvatarAddExp tGC_AvatarAddExp = msg as GC_AvatarAddExp;
			if (tGC_AvatarAddExp == null)
			{
				return;
			}
			// Read before SetLevelAndExp so the comparison below sees the old level; e.g. level 4
			// before and 5 after opens the panel, and an exp gain within level 4 does not.
			int avatarLevel = GameManager.gameManager.PlayerDataPool.AvatarData.AvatarLevel;
			GameManager.gameManager.PlayerDataPool.AvatarData.SetLevelAndExp(tGC_AvatarAddExp.Level, tGC_AvatarAddExp.Exp);
			CEventManager.Instance.FireEvent(EEventType.Event_AddAvatarExp, tGC_AvatarAddExp.IsDecompose);
			if (avatarLevel < GameManager.gameManager.PlayerDataPool.AvatarData.AvatarLevel)
			{
				UIManager.ShowUI(UIInfo.AniLevelUpCurLayerPanel, LevelUpLabelLogic.OnShowUI, true);
			}
		}
	}
}
