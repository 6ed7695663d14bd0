using UnityEngine;
using Xunit;

// The character window's LingBao tab (灵宝, sub-panel 42 + 6): the LingBao of FB_LingBaoBase by class, the base data's
// 紫金葫芦 at level 1 with its attributes and the next level's gains; the level-up sends CG_LingBaoLevelUp_Ask and the
// answer shows level 2; the next level costs more YuanBao than the role has: the button is disabled.
[Collection("network")]
public class P2LingBaoTests
{
	const string Page = "BAG/MainPanelInfo/LingBaoPanel/";

	[Fact]
	public void TheLingBaoTabLevelsALingBaoUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		try
		{
			World.Find("BAG/Tabs/Grid").transform.GetChild(5).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Page + "Right/Name") != null && World.Label(Page + "Right/Name") != ""));
			Assert.Equal("紫金葫芦", World.Label(Page + "Right/Name"));
			Assert.Equal("1", World.Label(Page + "Right/UnlockGo/QiangHua/Level"));
			Assert.Equal("2", World.Label(Page + "Right/UnlockGo/QiangHua/NextLevel"));
			Assert.Equal("+50", World.Label(Page + "Right/UnlockGo/QiangHua/Attr0/Next"));
			Assert.Equal("紫金葫芦", World.Label(Page + "Left/ScrollView/Table/1/ChildList/11/Name"));
			Assert.Equal("玲珑宝塔", World.Label(Page + "Left/ScrollView/Table/1/ChildList/12/Name"));

			World.Click(Page + "Right/UnlockGo/QiangHua/LevelUpBtn");
			Assert.Contains("\"Id\":11", World.Sent("CG_LingBaoLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "Right/UnlockGo/QiangHua/Level") == "2"));
			// the next level costs 5000 YuanBao of the role's 1000: the cost shows red and the button is disabled
			Assert.Equal("[FF5D6B]1000[-]/5000", World.Label(Page + "Right/UnlockGo/QiangHua/Cost/Count"));
			Assert.False(World.Find(Page + "Right/UnlockGo/QiangHua/LevelUpBtn").GetComponent<UIButton>().isEnabled);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
