using Xunit;

// The LingBao tab's QiLing page (器灵): 紫金葫芦's QiLing attributes from the base data (attack at 30%, the second not yet
// active); refining sends CG_LingBaoQiLing_Ask and the answer shows the new rates.
[Collection("network")]
public class P2LingBaoQiLingTests
{
	const string Page = "BAG/MainPanelInfo/LingBaoPanel/Right/UnlockGo/";
	// the LingBao data sent on entering (P2.replies)
	const string Entering = "GC_UserBaseData {\"LingBaoData\":{\"LingBaoList\":[{\"Id\":11,\"Level\":1,\"AttrList\":[{\"AttrId\":222,\"Rate\":3000}]}],\"LingBaoPointPurple\":0,\"LingBaoPointOrange\":0,\"LingBaoPointRed\":0,\"LingBaoPointGold\":0}}";

	[Fact]
	public void TheQiLingPageRefinesALingBao()
	{
		World.Enter();
		World.Send(Entering);
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		try
		{
			World.Find("BAG/Tabs/Grid").transform.GetChild(5).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Page + "Tabs/QiLing") != null));
			World.Click(Page + "Tabs/QiLing");
			Assert.Equal("(30%)", World.Label(Page + "QiLing/Attr0/Rate"));
			Assert.Equal("(未激活)", World.Label(Page + "QiLing/Attr1/Rate"));
			World.Click(Page + "QiLing/QiLingBtn");
			Assert.Contains("\"Id\":11", World.Sent("CG_LingBaoQiLing_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "QiLing/Attr0/Rate") == "(45%)"));
			Assert.Equal("(20%)", World.Label(Page + "QiLing/Attr1/Rate"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
			World.Send(Entering);
		}
	}
}
