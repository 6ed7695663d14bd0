using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// 福袋的奖池选择 (DrawSelectItemUI 3038): the lucky bag page's 更换 opens it; its three columns (道具, 时装, 幻化 by
// FB_SYHJuBaoFuDaiItem.Type) take two items each, a third in a column tips; with six chosen 确定 sends
// CG_JuBaoFuDaiLottery_Ask 1 with them, closes, and the bag page asks its pool anew.
[Collection("network")]
public class P6JuBaoPoolTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/JuBao";
	const string Grid = "DrawSelectItemUI/FirstRoot/ScrollView/Grid";

	static void Check(int n) { World.Click(World.Find(Grid).transform.GetChild(n).gameObject, "CheckBox"); }

	[Fact]
	public void TheBagsChangeButtonPicksSixItemsForThePool()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		GameObject win = World.WaitUI(UIInfo.JuBaoMainUILogic);
		try
		{
			win.transform.Find("Tabs/Grid").GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find("JuBaoMainUILogic/MainPanel/JuBaoFuDaiLogic/ChangeBtn") != null));
			World.Click("JuBaoMainUILogic/MainPanel/JuBaoFuDaiLogic/ChangeBtn");
			World.WaitUI(UIInfo.DrawSelectItemUI);
			Assert.Equal(4, World.Find(Grid).transform.childCount);
			Check(0);
			Check(1);
			Assert.True(World.Find("DrawSelectItemUI/Selected/Slot1/SquareItemBig").activeSelf);
			Assert.Equal("选择奖池物品 [5FFFB9]([-][5FFFB9]2[-][5FFFB9]/2)[-]", World.Label("DrawSelectItemUI/Title"));
			Check(2);
			Assert.True(World.TipShown(2011927));
			World.Click("DrawSelectItemUI/Tabs/FirstTab");
			Assert.Equal(2, World.Find(Grid).transform.childCount);
			Check(0);
			Check(1);
			World.Click("DrawSelectItemUI/Tabs/ThirdTab");
			Check(0);
			Check(1);
			World.Click("DrawSelectItemUI/ConfirmBtn");
			string sent = World.Sent("CG_JuBaoFuDaiLottery_Ask");
			while (!sent.Contains("\"Action\":1")) sent = World.Sent("CG_JuBaoFuDaiLottery_Ask");
			Assert.Contains("105000002", sent);
			Assert.Null(World.UI(UIInfo.DrawSelectItemUI));
			// the bag page, shown again, asks its pool anew (the stand-in, keeping no state, answers the first pool)
			Assert.Contains(World.SentDuring(1), l => l.StartsWith("CG_JuBaoFuDaiLottery_Ask ") && l.Contains("\"Action\":0"));
		}
		finally
		{
			if (World.UI(UIInfo.DrawSelectItemUI) != null) World.Click("DrawSelectItemUI/CloseBtn");
			if (World.UI(UIInfo.JuBaoMainUILogic) != null) World.Click("JuBaoMainUILogic/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.JuBaoMainUILogic));
	}

	// two items chosen, the tabs switched there and back: unchecking, checking another and unchecking the second leaves one
	[Fact]
	public void TheCountOfChosenItemsStaysRightAfterTheTabsAreSwitched()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		GameObject win = World.WaitUI(UIInfo.JuBaoMainUILogic);
		try
		{
			win.transform.Find("Tabs/Grid").GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find("JuBaoMainUILogic/MainPanel/JuBaoFuDaiLogic/ChangeBtn") != null));
			World.Click("JuBaoMainUILogic/MainPanel/JuBaoFuDaiLogic/ChangeBtn");
			World.WaitUI(UIInfo.DrawSelectItemUI);
			Check(0);
			Check(1);
			World.Click("DrawSelectItemUI/Tabs/FirstTab");
			World.Click("DrawSelectItemUI/Tabs/SpecialTab");
			Check(1);
			Check(2);
			Check(0);
			Assert.Equal("选择奖池物品 [5FFFB9]([-][FF5D6B]1[-][5FFFB9]/2)[-]", World.Label("DrawSelectItemUI/Title"));
		}
		finally
		{
			if (World.UI(UIInfo.DrawSelectItemUI) != null) World.Click("DrawSelectItemUI/CloseBtn");
			if (World.UI(UIInfo.JuBaoMainUILogic) != null) World.Click("JuBaoMainUILogic/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.JuBaoMainUILogic));
	}
}
