/*
 * Goes from the activity hall to the avatar window, checks its list and level, levels up through
 * the server and closes both windows. The finally closes each window only if it is still open,
 * avatar window first, and the last assertion checks after the finally that the hall is closed.
 */
using Xunit;

// Activity avatars: the activity hall's 活跃形象 button opens 346 with the avatars (FB_ActivityShowBase) and the server's level 1
// with 200 exp; the level-up sends CG_ActivityAvatar_Ask (Type 0) and the reply shows level 2.
[Collection("network")]
public class P4ActivityAvatarTests
{
	[Fact]
	public void LevellingTheAvatarAsksTheServerAndShowsTheNewLevel()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		try
		{
			World.Click("ActivityUI/ActivityUILogic/RightDown/Avatar");
			World.WaitUI(UIInfo.ActivityAvatarUI);
			UnityEngine.Transform grid = World.Find("ActivityAvatarUI/Left/ScrollView/Grid").transform;
			Assert.Equal("星耀光环", World.Label(grid.GetChild(0).gameObject, "Name"));
			// The list's second avatar is still locked and shows that it unlocks at level 3.
			Assert.Equal("Lv.3级解锁", World.Label(grid.GetChild(1).gameObject, "Lock"));
			Assert.Equal("Lv.1", World.Label("ActivityAvatarUI/LevelLabel"));

			World.Click("ActivityAvatarUI/Btns/LevelUpBtn");
			Assert.Equal("CG_ActivityAvatar_Ask {\"Type\":0}", World.Sent("CG_ActivityAvatar_Ask"));
			Assert.True(World.RunUntil(() => World.Label("ActivityAvatarUI/LevelLabel") == "Lv.2"));
			// After the reply the current attribute reads 2000 for level 2.
			Assert.Equal("2000", World.Label("ActivityAvatarUI/Level/Attrs/Cur0"));
			World.Click("ActivityAvatarUI/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.ActivityAvatarUI));
		}
		finally
		{
			if (World.UI(UIInfo.ActivityAvatarUI) != null)
			{
				World.Click("ActivityAvatarUI/UICommonTitle/Close");
			}
			// Two frames run between closing the avatar window and checking whether the hall is
			// still open.
			World.RunFrames(2);
			if (World.UI(UIInfo.ActivityUI) != null)
			{
				World.Click("ActivityUI/UICommonTitle/Close");
			}
		}
		Assert.Null(World.UI(UIInfo.ActivityUI));
	}
}
