using Shark;
using UnityEngine;
using Xunit;

// 聚宝盆 (804) from the HUD's top-right activity menu, shown while the server's JuBaoPen activity (2400) runs: the
// bowl asks for its data and shows the server's answer; a draw turns the table by the server's result, one costing more
// YuanBao than the role has is refused with its tip.
[Collection("network")]
public class P6JuBaoTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/JuBaoPen";

	[Fact]
	public void TheActivityMenusBowlDrawsAndADrawBeyondTheYuanBaoIsTipped()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.JuBaoPenUI);
		try
		{
			Assert.Contains("\"Action\":0", World.Sent("CG_JuBaoPen_Ask"));
			// group 0, nothing recharged: the first two draws open, 100 YuanBao for this one, up to 10 times back
			Assert.True(World.RunUntil(() => World.Label("JuBaoPenUI/Info/Cost") == "100"));
			Assert.Equal("可抽2次，待解锁4次", World.Label("JuBaoPenUI/Info/Count"));
			Assert.Equal("再充值1000元宝可多抽一次", World.Label("JuBaoPenUI/Info/PayDesc"));
			Assert.Equal("10倍", World.Label("JuBaoPenUI/Table/Times1"));
			// a draw: the server's result turns the table, the next draw costs 2000
			World.Click("JuBaoPenUI/DrawBtn");
			Assert.Contains("\"Action\":1", World.Sent("CG_JuBaoPen_Ask"));
			Assert.True(World.RunUntil(() => World.Label("JuBaoPenUI/Info/Cost") == "2000"));
			Assert.Equal("可抽1次，待解锁4次", World.Label("JuBaoPenUI/Info/Count"));
			Assert.True(World.RunUntil(() => World.Find("JuBaoPenUI/Table/CanDraw") != null, 5));
			// more than the role's 1000 YuanBao: the tip, nothing sent
			World.Click("JuBaoPenUI/DrawBtn");
			Assert.True(World.TipShown(2010711));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_JuBaoPen_Ask "));
		}
		finally
		{
			World.Click("JuBaoPenUI/Close");
		}
		Assert.Null(World.UI(UIInfo.JuBaoPenUI));
	}
}
