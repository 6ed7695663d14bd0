using Xunit;

// The wedding's dancers: the server's GC_CreateMarryWuNv_Ret (success) opens the dancer window (WuNvUI 486 =
// EUIID.UI_Marry_WuNv) with the three grades of FB_MarryWuNvBase; a grade picked and OK send CG_CreateMarryWuNv_Ask,
// the server's answer shows its tip.
[Collection("network")]
public class P5WuNvTests
{
	[Fact]
	public void TheDancersAreCalled()
	{
		World.Enter();
		try
		{
			World.Send("GC_CreateMarryWuNv_Ret {\"Ret_Type\":1}");
			World.WaitUI(UIInfo.WuNvUI);
			Assert.Equal("100元宝：4名舞女，喜庆值+10", World.Label("WuNvUI/TagList/1/Label"));
			Assert.Equal("300元宝：8名舞女，喜庆值+30", World.Label("WuNvUI/TagList/2/Label"));
			World.Click("WuNvUI/TagList/2");
			Assert.NotNull(World.Find("WuNvUI/TagList/2/Select"));
			Assert.Null(World.Find("WuNvUI/TagList/1/Select"));
			World.Click("WuNvUI/OkBtn");
			Assert.Equal("CG_CreateMarryWuNv_Ask {\"Id\":2}", World.Sent("CG_CreateMarryWuNv_Ask"));
			Assert.True(World.TipShown(34570));
			Assert.Null(World.Find("WuNvUI"));
		}
		finally
		{
			if (World.Find("WuNvUI") != null) World.Click("WuNvUI/CloseBtn");
		}
	}
}
