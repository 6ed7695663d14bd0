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

	// the opened packet (the first of the list, all before it opened) closed by its mask: its move to the chat box's packet
	// list looks for its place there without a throw
	[Fact]
	public void TheOpenedPacketsMaskFindsItsPlaceInTheList()
	{
		World.Enter();
		// one more packet of the wave (the day's first may be opened already)
		World.Send("GC_AddRedPackage {\"Status\":0,\"TianCiHongFuData\":{\"GetRedPackageIndex\":0,\"RedPackageStatu\":0}}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.AcRedBagData.IsNoOpenRedBag() && World.Find(Packet) != null));
		World.Click(Packet);
		World.WaitUI(UIInfo.TipAcRedBag);
		var errors = new System.Collections.Generic.List<string>();
		UnityEngine.Application.LogCallback keep = (text, stack, type) => { if (type == UnityEngine.LogType.Exception) errors.Add(text); };
		UnityEngine.Application.logMessageReceived += keep;
		try
		{
			// the packet's one-second show
			World.RunFrames(40);
			World.Click("SMDTianCiHongFuPanel/NoOpen/OpenBtn");
			Assert.True(World.RunUntil(() => World.Find("SMDTianCiHongFuPanel/Opened/Name") != null));
			World.Click("SMDTianCiHongFuPanel/Mask");
			World.RunFrames(40);
			Assert.Empty(errors);
		}
		finally
		{
			UnityEngine.Application.logMessageReceived -= keep;
			UIManager.CloseUI(UIInfo.TipAcRedBag);
			// the chat box's packets shown again, as the packet's close ends
			CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList, false);
		}
	}
}
