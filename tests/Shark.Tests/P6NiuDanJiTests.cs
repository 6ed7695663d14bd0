using Shark;
using Xunit;

// 扭蛋机 (UI_NiuDanJi 2028): the activity menu's FB_ActivityBase 4300 (the server config's NiuDanJi) opens it; it asks the
// pool's state (CG_NiuDanJi_Ask -1) and the big-prize records (CG_OpenNiuDanJi_Ask), shows the draws made against
// FB_SYHNiuDanJi's MaxTime, the big and normal prizes and the records; a draw without the coins sends nothing.
[Collection("network")]
public class P6NiuDanJiTests
{
	const string Root = "UI_NiuDanJi";

	[Fact]
	public void TheGashaponShowsItsPoolAndRecords()
	{
		World.Enter();
		World.Drain();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/NiuDanJi");
		World.WaitUI(EUIID.UI_NiuDanJi);
		try
		{
			Assert.Equal("CG_NiuDanJi_Ask {\"RequestType\":-1}", World.Sent("CG_NiuDanJi_Ask"));
			World.Sent("CG_OpenNiuDanJi_Ask");
			Assert.True(World.RunUntil(() => World.Find(Root + "/Record/Table").transform.childCount == 2));
			Assert.Equal("Yunhe扭出了经验丹*20", World.Label(Root + "/Record/Table/RecordLabel"));
			Assert.Equal("12/100", World.Label(Root + "/Slider/Num"));
			Assert.Equal(2, World.Find(Root + "/Big/Grid").transform.childCount);
			Assert.Equal(3, World.Find(Root + "/Normal/Grid").transform.childCount);
			World.Click(Root + "/NiuBtn");
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_NiuDanJi_Ask"));
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
		}
		Assert.Null(World.UI(EUIID.UI_NiuDanJi));
	}
}
