/*
 * Opens the activity hall's third tab, checks its first target row and the double reward. The
 * double button raises a MessageBox, and its OK sends the ask. The finally block cancels a box
 * still open so the hall can close.
 */
using Shark;
using UnityEngine;
using Xunit;

// 永恒宝库 (activity hall 142, third tab: sub-panel 2603, EternalTreasureUILogic): the targets (FB_EternalTreasure)
// with the role's counts and the activity's bonus; the double reward, confirmed, sends CG_DoubleTreasure_Ask and its
// answer is tipped.
[Collection("network")]
public class P6EternalTreasureTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity";
	const string Page = "ActivityUI/EternalTreasureUILogic/";

	[Fact]
	public void TheThirdTabShowsTargetsAndAsksTheDoubleReward()
	{
		World.Enter();
		World.Click(Menu);
		GameObject win = World.WaitUI(UIInfo.ActivityUI);
		try
		{
			// The third tab, index 2, gets its click by message on the tab object.
			win.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			// The test waits for the page's Money label before reading the page.
			Assert.True(World.RunUntil(() => World.Find(Page + "Money") != null));
			Assert.Equal("0枚", World.Label(Page + "Money"));
			GameObject target = World.Find(Page + "Targets/Grid").transform.GetChild(0).gameObject;
			Assert.Equal("日常活跃", World.Label(target, "Name"));
			// 30/100 is the role's 30 activity points against the target's 100.
			Assert.Equal("今日活跃度达到100（30/100）", World.Label(target, "Dic"));
			Assert.True(target.transform.Find("GotoBtn").gameObject.activeSelf);
			World.Click(Page + "Double/Btn");
			World.WaitUI(UIInfo.MessageBox);
			World.Click("MessageBox/OKBtn");
			World.Sent("CG_DoubleTreasure_Ask");
			Assert.True(World.TipShown(2040467));
		}
		finally
		{
			if (World.UI(UIInfo.MessageBox) != null)
				World.Click("MessageBox/CancelBtn");
			World.Click("ActivityUI/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.ActivityUI));
	}
}
