using Shark;
using Xunit;

// 天赐洪福红包: while the server's red packet activity runs (GC_ServerConfig's TianCiHongFu id 1006, times, type 1), the
// activity menu opens its window (6) with its dates; the menu item's timer asks for the day's wave (CG_AddRedPackage)
// and the server's packet shows as a button in the chat box, which opens the packet (3192): its open sends
// CG_GetRedPackage and shows what it held.
[Collection("network")]
public class P6RedPacketTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/AcRedBag";
	const string Packet = "UI_MainUI/BottomLeft/ChatUI/Btns/AcRedBagBtnList/Table/Item/Btn";

	[Fact]
	public void TheMenusWindowShowsItsDatesAndTheTimersPacketOpensFromTheChat()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.AcRedBagPanel);
		Assert.Equal("活动时间：12月1日-11月30日", World.Label("AcRedBagPanel/Date"));
		World.Click("AcRedBagPanel/CloseBtn");
		Assert.Null(World.UI(UIInfo.AcRedBagPanel));
		try
		{
			// the day's one wave asked for and added (no more today)
			Assert.True(World.RunUntil(() => World.Find(Packet) != null));
			World.Click(Packet);
			World.WaitUI(UIInfo.TipAcRedBag);
			World.Click("SMDTianCiHongFuPanel/NoOpen/OpenBtn");
			Assert.Contains("\"RedPackageIndex\":0", World.Sent("CG_GetRedPackage"));
			Assert.True(World.RunUntil(() => World.Find("SMDTianCiHongFuPanel/Opened/Name") != null));
			Assert.Equal("金创药×5", World.Label("SMDTianCiHongFuPanel/Opened/Name"));
			Assert.Equal("今日红包已发完", World.Label("SMDTianCiHongFuPanel/Opened/Desc"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipAcRedBag);
		}
	}
}
