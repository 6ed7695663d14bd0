using Shark;
using Xunit;

// 经验加成: while the server's ExpAdd times run, the festival window (340) shows its exp bonus tab (sub-panel 1602): the
// text of FB_SYHXianYuShengHuiBase 17 and the dates; its go button checks FB_ActivityBase 41's level (40: the level-35 role
// gets tip 1671023) and, for a role raised to 60 (put back to 35 after; the raise pops the flash sale, closed), opens the
// activity hall (UIInfo.GetActivity).
[Collection("network")]
public class P6ExpAddTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/ExpAddAct";

	[Fact]
	public void TheExpBonusGoesToTheActivityHallFromLevel40()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		try
		{
			World.Click(Item);
			World.WaitUI(UIInfo.XianYuMainPanel);
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/ExpAddAct");
			Assert.True(World.RunUntil(() => World.Find(Page + "/GoBtn") != null));
			Assert.Equal("节日期间参加成就目标活动，经验加成翻倍", World.Label(Page + "/Desc"));
			Assert.StartsWith("活动时间：", World.Label(Page + "/Day"));
			World.Click(Page + "/GoBtn");
			Assert.True(World.TipShown(1671023, "40"));
			Assert.Null(World.UI(UIInfo.ActivityUI));
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":60,\"ExpLeft\":0}");
			World.WaitUI(UIInfo.XianShiMiaoSha);
			UIManager.CloseUI(UIInfo.XianShiMiaoSha);
			Assert.True(World.RunUntil(() => World.Find(Page + "/GoBtn") != null));
			World.Click(Page + "/GoBtn");
			World.WaitUI(UIInfo.ActivityUI);
		}
		finally
		{
			if (World.UI(UIInfo.ActivityUI) != null)
				World.Click("ActivityUI/UICommonTitle/Close");
			UIManager.CloseUI(UIInfo.XianYuMainPanel);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.XianYuMainPanel) == null));
			if (World.UI(UIInfo.XianShiMiaoSha) != null)
				UIManager.CloseUI(UIInfo.XianShiMiaoSha);
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":35,\"ExpLeft\":0}");
		}
	}
}
